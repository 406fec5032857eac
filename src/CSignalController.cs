using System.Collections;
using UnityEngine;

/// <summary>
/// Cycles the four roads in a fixed order (Z negative, Z positive, X positive, X negative). Each
/// road gets one second of yellow, then green, while the other three stay red.
/// </summary>
public class CSignalController : MonoBehaviour
{
    // ------------------ Red, Yellow, Green Materials ------------------
    // ------------------ Negitive Z Axis, Side Signal's Materails ------------------
    public Material ZNegRm;
    public Material ZNegGm;
    public Material ZNegYm;

    // ------------------ Positive Z Axis, Side Signal's Materails ------------------
    public Material ZPlusRm;
    public Material ZPlusGm;
    public Material ZPlusYm;

    // ------------------ Negitive X Axis, Side Signal's Materails ------------------
    public Material XNegRm;
    public Material XNegGm;
    public Material XNegYm;

    // ------------------ Positive X Axis, Side Signal's Materails ------------------
    public Material XPlusRm;
    public Material XPlusGm;
    public Material XPlusYm;

    // ------------------ States of all signal's collider, Like indicating, Player Pass from this roads ------------------
    [HideInInspector]
    public string ZNegSignalState = "Red";
    [HideInInspector]
    public string ZPlusSignalState = "Red";
    [HideInInspector]
    public string XNegSignalState = "Red";
    [HideInInspector]
    public string XPlusSignalState = "Red";

    // ------------------ Signal's Time Value (How much Time for Any Green Light) ------------------
    private int ZNegGreenTime = 10;
    private int ZPlusGreenTime = 10;
    private int XPlusGreenTime = 10;
    private int XNegGreenTime = 10;

    // ------------------ Smaller than Road's Colliders (Used for Detecting Player) ------------------
    public GameObject B;
    public GameObject F;
    public GameObject R;
    public GameObject L;

    // Bool
    private bool IsPlayerEntered = false;

    // --------------  Call right after Start --------------
    void Start()
    {
        // Set all signals to red before the time counter starts
        ControlSignalColor(Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray,
                           Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray);

        // The coroutine is started by name, so renaming SignalsCo makes it fail silently. It could
        // only be stopped by StopCoroutine with the same string.
        StartCoroutine("SignalsCo");     // Start Signal Time Counter
    }

    // --------------  Sgnal Time Logic  --------------
    IEnumerator SignalsCo()
    {
        // One counter serves all four green phases. It is reset to 1 after each phase, so every
        // green starts counting from the same point.
        int i = 1;

        while (true)
        {
            // --------------  Z Negitive Axis Signal, Condition --------------
            // --------------  Z Negitive Axis is going TO GREEN, Other signals are going red  --------------
            ControlSignalColor(Color.gray, Color.yellow, Color.gray, Color.red, Color.gray, Color.gray,
                   Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray);
            // The state strings are set together with the colours, so the detection colliders see
            // "Yellow" during the one-second change as well.
            ControlSignalState("Yellow", "Red", "Red", "Red");
            // Realtime waits ignore Time.timeScale, so the signals keep cycling even while the
            // game is paused.
            yield return new WaitForSecondsRealtime(1);

            ControlSignalColor(Color.gray, Color.gray, Color.green, Color.red, Color.gray, Color.gray,
                  Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray);
            ControlSignalState("Green", "Red", "Red", "Red");

            // Timer for Green Light
            while (i < ZNegGreenTime)
            {
                yield return new WaitForSecondsRealtime(1);
                i++;
            }
            i = 1;


            // --------------  Z Positive Axis Signal, Condition --------------
            // --------------  Z Positive Axis is going TO GREEN, Other signals are going red  --------------
            ControlSignalColor(Color.red, Color.gray, Color.gray, Color.gray, Color.yellow, Color.gray,
                       Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray);
            ControlSignalState("Red", "Yellow", "Red", "Red");
            yield return new WaitForSecondsRealtime(1);

            ControlSignalColor(Color.red, Color.gray, Color.gray, Color.gray, Color.gray, Color.green,
                      Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray);
            ControlSignalState("Red", "Green", "Red", "Red");

            // Timer for Green Light
            while (i < ZPlusGreenTime)
            {
                yield return new WaitForSecondsRealtime(1);
                i++;
            }
            i = 1;


            // --------------  X Positive Axis Signal, Condition --------------
            // --------------  X Positive Axis is going TO GREEN, Other signals are going red  --------------
            ControlSignalColor(Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray,
                      Color.gray, Color.yellow, Color.gray, Color.red, Color.gray, Color.gray);
            ControlSignalState("Red", "Red", "Yellow", "Red");
            yield return new WaitForSecondsRealtime(1);

            ControlSignalColor(Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray,
                      Color.gray, Color.gray, Color.green, Color.red, Color.gray, Color.gray);
            ControlSignalState("Red", "Red", "Green", "Red");

            // Timer for Green Light
            while (i < XPlusGreenTime)
            {
                yield return new WaitForSecondsRealtime(1);
                i++;
            }
            i = 1;


            // --------------  X Negitive Axis Signal, Condition --------------
            // --------------  X Negitive Axis is going TO GREEN, Other signals are going red  --------------
            ControlSignalColor(Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray,
                      Color.red, Color.gray, Color.gray, Color.gray, Color.yellow, Color.gray);
            ControlSignalState("Red", "Red", "Red", "Yellow");
            yield return new WaitForSecondsRealtime(1);

            ControlSignalColor(Color.red, Color.gray, Color.gray, Color.red, Color.gray, Color.gray,
                      Color.red, Color.gray, Color.gray, Color.gray, Color.gray, Color.green);
            ControlSignalState("Red", "Red", "Red", "Green");

            // Timer for Green Light
            while (i < XNegGreenTime)
            {
                yield return new WaitForSecondsRealtime(1);
                i++;
            }
            i = 1;
        }
    }

    /// <summary>
    /// The arguments are grouped per road in the order Z negative, Z positive, X positive, X
    /// negative, each as red, yellow, green. Gray means the lamp is off. The colours are written
    /// onto the Material objects themselves, so every renderer sharing a material changes with it.
    /// </summary>
    void ControlSignalColor(Color zNegRm, Color zNegYm, Color zNegGm, Color zPlusRm, Color zPlusYm, Color zPlusGm,
                            Color xPlusRm, Color xPlusYm, Color xPlusGm, Color xNegRm, Color xNegYm, Color xNegGm)
    {
        ZNegRm.color = zNegRm;
        ZNegYm.color = zNegYm;
        ZNegGm.color = zNegGm;
        ZPlusRm.color = zPlusRm;
        ZPlusYm.color = zPlusYm;
        ZPlusGm.color = zPlusGm;
        XPlusRm.color = xPlusRm;
        XPlusYm.color = xPlusYm;
        XPlusGm.color = xPlusGm;
        XNegRm.color = xNegRm;
        XNegYm.color = xNegYm;
        XNegGm.color = xNegGm;
    }

    /// <summary>
    /// Callers pass X positive before X negative, matching ControlSignalColor, even though the
    /// fields are assigned in a different order.
    /// </summary>
    void ControlSignalState(string zNegSignalState, string zPlusSignalState, string xPlusSignalState, string xNegSignalState)
    {
        ZNegSignalState = zNegSignalState;
        ZPlusSignalState = zPlusSignalState;
        XNegSignalState = xNegSignalState;
        XPlusSignalState = xPlusSignalState;
    }

    /// <summary>
    /// The collider on the road the player came from is deactivated and marked "RawData". The other
    /// three are given Forward, LeftIndicator or RightIndicator, and which collider gets which role
    /// rotates with the entry road. An unrecognised name changes nothing, and a null name throws on
    /// Equals.
    /// </summary>
    public void PlayerEnteredFrom(string EnteredFrom)
    {
        /*
         * If Player enter in iner Collider from Road
         * Then make signal colliders of respective Road, on controllable mode
         * and while player in a State that is back, forward, left or right.
         */

        if (EnteredFrom.Equals("ZNeg"))
        {
            // GetComponent below still works on an object that has just been deactivated.
            B.SetActive(false);
            F.SetActive(true);
            L.SetActive(true);
            R.SetActive(true);

            B.GetComponent<LookFor>().LookForRule = "RawData";
            F.GetComponent<LookFor>().LookForRule = "Forward";
            L.GetComponent<LookFor>().LookForRule = "LeftIndicator";
            R.GetComponent<LookFor>().LookForRule = "RightIndicator";

            B.GetComponent<LookFor>().SignalStateOf = "RawData";
            F.GetComponent<LookFor>().SignalStateOf = "ZNeg";
            L.GetComponent<LookFor>().SignalStateOf = "ZNeg";
            R.GetComponent<LookFor>().SignalStateOf = "ZNeg";

            // The entry road gets 12 seconds of green and the others 2 each. Nothing shown here
            // resets the times back to 10.
            WaitTime(13, 3, 3, 3);     // Assigning Time for Green that will be for this Road
        }
        /*********************************************************************************/
        else if (EnteredFrom.Equals("ZPlus"))
        {
            B.SetActive(true);
            F.SetActive(false);
            L.SetActive(true);
            R.SetActive(true);

            B.GetComponent<LookFor>().LookForRule = "Forward";
            F.GetComponent<LookFor>().LookForRule = "RawData";
            L.GetComponent<LookFor>().LookForRule = "RightIndicator";
            R.GetComponent<LookFor>().LookForRule = "LeftIndicator";

            B.GetComponent<LookFor>().SignalStateOf = "ZPlus";
            F.GetComponent<LookFor>().SignalStateOf = "RawData";
            L.GetComponent<LookFor>().SignalStateOf = "ZPlus";
            R.GetComponent<LookFor>().SignalStateOf = "ZPlus";

            WaitTime(3, 13, 3, 3);
        }
        /*********************************************************************************/
        else if (EnteredFrom.Equals("XPlus"))
        {
            B.SetActive(true);
            F.SetActive(true);
            L.SetActive(true);
            R.SetActive(false);

            B.GetComponent<LookFor>().LookForRule = "LeftIndicator";
            F.GetComponent<LookFor>().LookForRule = "RightIndicator";
            L.GetComponent<LookFor>().LookForRule = "Forward";
            R.GetComponent<LookFor>().LookForRule = "RawData";

            B.GetComponent<LookFor>().SignalStateOf = "XPlus";
            F.GetComponent<LookFor>().SignalStateOf = "XPlus";
            L.GetComponent<LookFor>().SignalStateOf = "XPlus";
            R.GetComponent<LookFor>().SignalStateOf = "RawData";

            WaitTime(3, 3, 13, 3);
        }
        /*********************************************************************************/
        else if (EnteredFrom.Equals("XNeg"))
        {
            B.SetActive(true);
            F.SetActive(true);
            L.SetActive(false);
            R.SetActive(true);

            B.GetComponent<LookFor>().LookForRule = "RightIndicator";
            F.GetComponent<LookFor>().LookForRule = "LeftIndicator";
            L.GetComponent<LookFor>().LookForRule = "RawData";
            R.GetComponent<LookFor>().LookForRule = "Forward";

            B.GetComponent<LookFor>().SignalStateOf = "XNeg";
            F.GetComponent<LookFor>().SignalStateOf = "XNeg";
            L.GetComponent<LookFor>().SignalStateOf = "RawData";
            R.GetComponent<LookFor>().SignalStateOf = "XNeg";

            WaitTime(3, 3, 3, 13);
        }
        /*********************************************************************************/
    }

    void WaitTime(int zNegGreenTime, int zPlusGreenTime, int xPlusGreenTime, int xNegGreenTime)
    {
        ZNegGreenTime = zNegGreenTime;
        ZPlusGreenTime = zPlusGreenTime;
        XPlusGreenTime = xPlusGreenTime;
        XNegGreenTime = xNegGreenTime;
    }
}
