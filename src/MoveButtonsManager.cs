/*
 * Keeps the scene's move buttons and lets other code re-run each button's Start setup through
 * Refresh.
 */
using UnityEngine;

public class MoveButtonsManager : MonoBehaviour {
    public static MoveButtonsManager instance;
    public BalletMovesButton[] buttonScripts;

    void Awake()
    {
        instance = this;
    }

    public void Refresh() {
        for (int i = 0; i < buttonScripts.Length; i++) {
            buttonScripts[i].Start();
        }
    }
}
