using UnityEngine;

using SuperAwesome.Library.Unity;

/// <summary>
/// The sound effects; each plays the clip Resources/Sound/&lt;type&gt;.
/// </summary>
public enum SoundFxType
{
    ButtonPress,
    Go,
}

public class SoundManager : TMonoSingleton<SoundManager>
{
    public void PlayFx(SoundFxType _type)
    {
        GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("Sound/" + _type));
    }
}
