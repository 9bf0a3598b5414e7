using UnityEngine;

/// <summary>
/// A dinosaur in the match, the player's or an NPC's, with its score.
/// </summary>
public class DinosaurControllerBase : MonoBehaviour
{
    public DinosaurProp dinosaurProp;
    public DinosaurMove dinosaurMove;
    public bool isNpc;
    public Transform selfTransform;
    public DinosaurInfoParam infoData = new DinosaurInfoParam();
    public int BaseScoreCount;

    /// <summary>
    /// Score progress in steps of 100, used to pick props.
    /// </summary>
    public float ScoreScale
    {
        get { return BaseScoreCount / 100f; }
    }

    private void Awake()
    {
        selfTransform = transform;
        dinosaurProp = GetComponent<DinosaurProp>();
        dinosaurMove = GetComponent<DinosaurMove>();
        dinosaurProp.dinosourController = this;
        dinosaurMove.dinosourController = this;
    }

    private void Start()
    {
        dinosaurProp.Init();
        GameMgr.Instance.dinosourList.Add(this);
    }

    public void SubAttackByProp(int val)
    {
        BaseScoreCount = BaseScoreCount > val ? BaseScoreCount - val : 0;
    }

    public void AddAttackByProp(int val)
    {
        BaseScoreCount += val;
    }
}
