/*
 * Dance move button that decides in Start whether its move is locked and what score it is worth.
 * On click it either plays the move and reports a score, or pauses and opens the purchase screen.
 * Its button ID comes from parsing the GameObject's name in Awake, so each button must be named
 * with an integer. Buying the moves skips every lock check.
 */
using UnityEngine;

public class BalletMovesButton : MonoBehaviour
{
    public string animationName;

    public bool isPaidMove;

    public bool unlocksWhenUSAIsCompleted;

    public bool unlocksWhenBrazilISCompleted;

    public float moveScore;

    private UISprite lockSprite;

    private bool isMoveLocked;

    private int buttonID;

    private void Awake()
    {
        // A name such as "3" gives ID 3, and a non-numeric name throws a FormatException.
        buttonID = int.Parse(gameObject.name);
    }

    public void Start()
    {
        // In theme index 8 the paid flag is cleared, so the move scores the unlocked point value
        // and escapes the paid lock, but the USA and Brazil locks still apply.
        if (Game.currentThemeIndex == 8)
        {
            isPaidMove = false;
        }

        lockSprite = transform.Find("Lock").GetComponent<UISprite>();
        lockSprite.gameObject.SetActive(false);
        isMoveLocked = false;

        if (isPaidMove)
        {
            moveScore = GameVariables.lockedMovePoint;
        }
        else
        {
            moveScore = GameVariables.unlockedMovePoint;
        }

        // The score is set before this early return, so purchased paid moves keep the locked-move
        // point value while staying unlocked.
        if (Game.isMovesPurchased == 1)
        {
            return;
        }

        if (isPaidMove)
        {
            lockSprite.gameObject.SetActive(true);
            isMoveLocked = true;
        }

        // The three lock conditions are independent, and any one of them locks the button.
        if (unlocksWhenUSAIsCompleted && Game.isUSACompleted == 0)
        {
            lockSprite.gameObject.SetActive(true);
            isMoveLocked = true;
        }

        if (unlocksWhenBrazilISCompleted && Game.isBrazilCompleted == 0)
        {
            lockSprite.gameObject.SetActive(true);
            isMoveLocked = true;
        }
    }

    public void OnButtonClicked()
    {
        BalletGameplayScreen.instance.actText.gameObject.SetActive(false);

        if (!isMoveLocked)
        {
            PlayerAnimationScript.instance.DanceMoves(animationName);

            // Endless mode plays the move without scoring it.
            if (!Game.isEndlessMode)
            {
                BalletScoreManager.instance.ComputeScore(buttonID, moveScore, PlayerMovementScript.instance.playerState);
            }
        }
        else
        {
            // A locked move pauses the game before the purchase screen is shown.
            Game.gameState = Game.GameState.Pause;
            GameplayUIController.instance.ShowPurchaseMovesScreen();
        }

        SoundFxManager.instance.buttonTapSound.Play();
    }
}
