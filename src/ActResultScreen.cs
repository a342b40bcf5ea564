/*
 * Holds inspector references for an act result display: a score bar and two labels.
 */
using UnityEngine;

public class ActResultScreen : MonoBehaviour
{
    public UIProgressBar actScoreBar;

    public UILabel messageText;

    public UILabel actText;
}
