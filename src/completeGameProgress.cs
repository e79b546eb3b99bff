/*
 * Marks game milestones as a scene loads: Start copies the inspector-set level number into the
 * static currentlvl and sets the static flag tied to that number. Static fields keep their values
 * across scene loads and can be read by other classes without a reference.
 */
using UnityEngine;

public class completeGameProgress : MonoBehaviour
{

    public int thisLvlNumb;
    public static bool pickComplete;
    public static bool introComplete;
    public static bool swimComplete;
    public static bool archeryComplete;
    public static bool swordComplete;
    public static bool forestComplete;
    public static bool caveComplete;
    // Use this for initialization
    void Start()
    {


        currentlvl = thisLvlNumb;

        // Numbers with no branch, such as 9, set no flag, and nothing here clears a flag;
        // thisLvlNumb 10 sets swimComplete.
        if (currentlvl == 6)
        {
            pickComplete = true;
        }

        if (currentlvl == 7)
        {
            introComplete = true;
        }
        if (currentlvl == 8)
        {
            archeryComplete = true;
        }
        if (currentlvl == 10)
        {
            swimComplete = true;
        }
        if (currentlvl == 12)
        {
            swordComplete = true;
        }
        if (currentlvl == 14)
        {
            forestComplete = true;
        }
        if (currentlvl == 15)
        {
            caveComplete = true;
        }


    }

    public static int currentlvl = 0;
}
