using UnityEngine;

/// <summary>
/// Something on the planet that dinosaurs and props can hit until it breaks.
/// </summary>
public abstract class PlanetObjBase : MonoBehaviour
{
    public int id;
    public int hp;
    public int curHp;
    public int hitTimes;
    public bool isInit;
    public DinosaurMove curAttacker;

    public abstract void Init();

    public abstract void BeHit(Vector3 direction, DinosaurMove atker);

    public abstract void BeDestory(DinosaurMove atker);

    public void SetData()
    {
        curHp = hp;
        hitTimes = 0;
    }

    /// <summary>
    /// A blast that takes the last hp breaks it for the prop's owner.
    /// </summary>
    public void BeHitByProp(PropBase prop)
    {
        Init();
        curHp -= prop.attack;
        if (curHp <= 0)
        {
            BeDestory(prop.selfDinosaur.dinosaurMove);
        }
    }
}
