using UnityEngine;

public class GameUIPanel : MonoSingletonBase<GameUIPanel>
{
    public GameObject propBtn;

    /// <summary>
    /// The prop button shows while the player holds a prop.
    /// </summary>
    public void RefreshProp()
    {
        propBtn.SetActive(GetPlayerProp().curPropType != PropType.None);
    }

    /// <summary>
    /// The prop button: uses the player's prop.
    /// </summary>
    public void OnClickProp()
    {
        GetPlayerProp().UseProp();
        RefreshProp();
    }

    private DinosaurProp GetPlayerProp()
    {
        return CharacterMgr.Instance.GetComponent<DinosaurControllerBase>().dinosaurProp;
    }
}
