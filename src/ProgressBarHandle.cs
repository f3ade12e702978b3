/*
 * Steps a score-multiplier label up by one level on each SetProgresbar call, keeping the level as
 * a digit string in BoostFlag. The highest level depends on RoadMove.Instance.BikeBodyIndex: index
 * 0 stops at "x 5", index 1 at "x 7" and any other index at "x 10".
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarHandle : MonoBehaviour
{
    public string ScoreMultiply;
    /// <summary>
    /// Level counter stored as text, starting at "0"; it is matched against string literals rather
    /// than parsed.
    /// </summary>
    public string BoostFlag="0";
    public Text ScoreBoost;

    // Start is called before the first frame update
    void Start()
    {
        // Shows "X 0" until the first SetProgresbar call replaces it with the lowercase "x N"
        // form.
        ScoreBoost.text = "X " + 0;
    }

    /// <summary>
    /// The BikeBodyIndex is read on every call, so the ceiling can change between calls.
    /// </summary>
    public void SetProgresbar()
    {
        print("BoostFlag..." + BoostFlag );
        // Each inner switch maps level k to k + 1 and label "x k+2"; its default sends any other
        // value straight to the cap level.
        switch(RoadMove.Instance.BikeBodyIndex)
        {
            case 0:
                switch (BoostFlag)
                {
                    case "0":
                        BoostFlag = "1";
                        ScoreMultiply = "x 2";
                        break;
                    case "1":
                        BoostFlag = "2";
                        ScoreMultiply = "x 3";
                        break;
                    case "2":
                        BoostFlag = "3";
                        ScoreMultiply = "x 4";
                        break;

                    // Example: "2" goes to "3" and "x 4", the next call hits default and gives "4"
                    // and "x 5", and later calls stay there. A higher flag such as "6" left from
                    // another index also lands on "4".
                    default:
                        BoostFlag = "4";
                        ScoreMultiply = "x 5";
                        break;
                }
                break;
            case 1:
                switch (BoostFlag)
                {
                    case "0":
                        BoostFlag = "1";
                        ScoreMultiply = "x 2";
                        break;
                    case "1":
                        BoostFlag = "2";
                        ScoreMultiply = "x 3";
                        break;
                    case "2":
                        BoostFlag = "3";
                        ScoreMultiply = "x 4";
                        break;
                    case "3":
                        BoostFlag = "4";
                        ScoreMultiply = "x 5";
                        break;
                    case "4":
                        BoostFlag = "5";
                        ScoreMultiply = "x 6";
                        break;

                    default:
                        BoostFlag = "6";
                        ScoreMultiply = "x 7";
                        break;
                }
                break;
            default:
                switch (BoostFlag)
                {
                    case "0":
                        BoostFlag = "1";
                        ScoreMultiply = "x 2";
                        break;
                    case "1":
                        BoostFlag = "2";
                        ScoreMultiply = "x 3";
                        break;
                    case "2":
                        BoostFlag = "3";
                        ScoreMultiply = "x 4";
                        break;
                    case "3":
                        BoostFlag = "4";
                        ScoreMultiply = "x 5";
                        break;
                    case "4":
                        BoostFlag = "5";
                        ScoreMultiply = "x 6";
                        break;
                    case "5":
                        BoostFlag = "6";
                        ScoreMultiply = "x 7";
                        break;
                    case "6":
                        BoostFlag = "7";
                        ScoreMultiply = "x 8";
                        break;
                    case "7":
                        BoostFlag = "8";
                        ScoreMultiply = "x 9";
                        break;

                    default:
                        BoostFlag = "9";
                        ScoreMultiply = "x 10";
                        break;
                }
                break;
        }

        // The label is updated only after the switch, so it always matches the new BoostFlag.
        ScoreBoost.text = ScoreMultiply;
    }
}
