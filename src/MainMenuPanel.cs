using UnityEngine;

public class MainMenuPanel : MonoSingletonBase<MainMenuPanel>
{
    public GameObject missionRedDot;

    /// <summary>
    /// The red dot shows while a finished mission's reward is waiting.
    /// </summary>
    public void RefreshMissionRedDot()
    {
        missionRedDot.SetActive(MissionMgr.Instance.CheckMissionFinish());
    }
}
