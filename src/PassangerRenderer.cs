/*
 * Base for passenger visuals: subclasses take data and name a skin, and InitSkin applies it to the
 * Spine skeleton, logging any failure instead of throwing.
 */
using UnityEngine;
using Data;
using Data.Passangers;

public abstract class PassangerRenderer : MonoBehaviour
{
    public Animator unityAnimator;
    public Spine.Unity.SkeletonAnimator sceletonAnimator;

    public abstract void ApplyData(PassangerData data);

    public virtual string GetSkinName()
    {
        return string.Empty;
    }

    public void InitSkin()
    {
        sceletonAnimator.initialSkinName = GetSkinName();

        try
        {
            sceletonAnimator.skeleton.SetSkin(sceletonAnimator.initialSkinName);
        }
        catch(System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void Walk()
    {
        // The random normalized start time keeps several passengers from playing the clip in step.
        unityAnimator.Play("walk", 0, Flunity.Utils.RandomUtil.RandomFloat(0f, 1f));
    }

    public void Idle()
    {
        unityAnimator.Play("idle", 0, Flunity.Utils.RandomUtil.RandomFloat(0f, 1f));
    }
}
