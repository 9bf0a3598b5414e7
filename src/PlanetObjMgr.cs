using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the prop boxes: it makes each one's first roll and ticks the hidden ones, which Unity
/// would not update.
/// </summary>
public class PlanetObjMgr : MonoSingletonBase<PlanetObjMgr>
{
    public float soundInterval = 0.2f;
    private List<PropItemBox> propItemList = new List<PropItemBox>();
    private Dictionary<SoundName, float> soundTimeDic = new Dictionary<SoundName, float>();

    public void RegisterPropItem(PropItemBox box)
    {
        propItemList.Add(box);
        box.Refresh();
    }

    private void Update()
    {
        foreach (PropItemBox box in propItemList)
        {
            if (!box.gameObject.activeInHierarchy)
            {
                box.Update();
            }
        }
    }

    /// <summary>
    /// Plays the sound unless it played less than soundInterval ago.
    /// </summary>
    public void PlayIntervalSound(SoundName soundName)
    {
        float lastTime;
        if (soundTimeDic.TryGetValue(soundName, out lastTime) && Time.time - lastTime < soundInterval)
        {
            return;
        }
        soundTimeDic[soundName] = Time.time;
        AudioManager.Instance.PlaySound(soundName);
    }
}
