/*
 * Fills a Text with one number from the current mission, chosen by nameEnum, each time the object
 * is enabled. With no current mission the text is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextGUISet : MonoBehaviour
{
    /// <summary>
    /// The values map to missionMoney, missionTime, missionHealth and currentTime, which holds the
    /// remaining seconds.
    /// </summary>
    public enum MyEnum { CurrentMissionMoney, CurrentMissionTime, CurrentMissionHealth, CurrentMissionCurrentTime };
    public MyEnum nameEnum;

    // Use this for initialization
    public void OnEnable()
    {
        // Reads only on enable, so the text does not follow later changes until it is re-enabled.
        if (MissionScript.currentMission)
        {
            if (nameEnum == MyEnum.CurrentMissionMoney)
            {
                GetComponent<Text>().text = MissionScript.currentMission.missionMoney.ToString();
            }
            if (nameEnum == MyEnum.CurrentMissionTime)
            {
                GetComponent<Text>().text = MissionScript.currentMission.missionTime.ToString();
            }
            if (nameEnum == MyEnum.CurrentMissionHealth)
            {
                GetComponent<Text>().text = MissionScript.currentMission.missionHealth.ToString();
            }
            if (nameEnum == MyEnum.CurrentMissionCurrentTime)
            {
                GetComponent<Text>().text = MissionScript.currentMission.currentTime.ToString();
            }
        }
    }
}
