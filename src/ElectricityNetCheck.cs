/*
 * A temporary electric field prop. On Setup it resets to unit scale, tweens up to scale over
 * scaleDuration, plays its child particles and schedules its own Recycle after the duration set in
 * BuildSetting. While it is alive, any other Player-tagged dinosaur entering its trigger is passed
 * to StartElectricShock, with the owner as the source.
 */
using DG.Tweening;
using UnityEngine;

public class ElectricityNetCheck:PropBase
{
    public float scaleDuration = 2;
    public float scale = 2;
    public float duration = 3;
    public override void Setup(DinosaurControllerBase dinosaur)
    {
        selfDinosaur = dinosaur;
        // A reused instance would otherwise start from the scale left by its previous grow tween.
        transform.localScale = Vector3.one;
        // The inspector value is overwritten on every Setup, so BuildSetting alone controls the
        // lifetime.
        duration = BuildSetting.Instance.electricityNetDuration;
        // Stops any tween still running on this transform so two scale tweens never fight.
        transform.DOKill();
        transform.DOScale(scale, scaleDuration);
        GetComponentInChildren<ParticleSystem>().Play();
        TimerMgr.StartSimpletTimer(duration, () =>
        {
            Recycle();
        });
        if (!selfDinosaur.isNpc)
            AudioManager.Instance.PlaySound(SoundName.ElectricityNet);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            DinosaurControllerBase dinosaur = other.transform.GetComponent<DinosaurControllerBase>();
            if (dinosaur == null) return;
            // The owner is immune to its own net.
            if(dinosaur == selfDinosaur) return; 
            
            dinosaur.dinosaurProp.StartElectricShock(selfDinosaur);
        }
    }
}
