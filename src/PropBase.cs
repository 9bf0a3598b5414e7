/*
 * Base for props owned by a dinosaur. Subclasses override Setup to start their behaviour, and
 * Recycle hands the prop back to the owner's dinosaurProp, so selfDinosaur must be set before
 * Recycle runs.
 */
using UnityEngine;

public class PropBase : MonoBehaviour
{
    public PropType curPropType;
    public int attack;

    public DinosaurControllerBase selfDinosaur;
    public virtual void Setup(DinosaurControllerBase dinosaur)
    {
    }

    public virtual void Recycle()
    {
        selfDinosaur.dinosaurProp.RecycleProp(this);
    }
}
