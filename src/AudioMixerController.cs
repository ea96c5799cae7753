/*
 * Wraps a Unity AudioMixer that is set in the inspector. Enum keys map to group paths and snapshot
 * names, which are looked up on the mixer on every call. Mute silences everything by setting the
 * exposed MasterVolume parameter to -80 dB, and UnMute clears that override.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioMixerController : MonoBehaviour {
    public static readonly Dictionary<AudioMixerGroupType, string> chanels = new Dictionary<AudioMixerGroupType, string> {
        { AudioMixerGroupType.MAIN, "Master" },
        { AudioMixerGroupType.MUSIC, "Master/Music" },
        { AudioMixerGroupType.SOUND_FX, "Master/SoundFX" },
        { AudioMixerGroupType.UI_SOUNDS, "Master/SoundFX/UISounds" },
        { AudioMixerGroupType.LOCATION, "Master/SoundFX/Location" }
    };

    public static readonly Dictionary<AudioMixerSnapshotType, string> snapshots = new Dictionary<AudioMixerSnapshotType, string> {
        { AudioMixerSnapshotType.MAIN_MENU, "MainMenu" },
        { AudioMixerSnapshotType.LOCATION, "Location" },
        { AudioMixerSnapshotType.LOCATION_PAUSE, "LocationPause" },
        { AudioMixerSnapshotType.LOCATION_ZOOM_OUT, "LocationZoomOut" }
    };

    public AudioMixer mixer;

    public AudioMixerGroup GetChanel(AudioMixerGroupType type) {
        var result = mixer.FindMatchingGroups(chanels[type]);
        // Returns only the first group that matches the path; an empty match array makes this
        // index throw.
        return result[0];
    }

    public void TransitionToSnapshot(AudioMixerSnapshotType snapshot, float time = 0f) {
        mixer.FindSnapshot(snapshots[snapshot]).TransitionTo(time);
    }

    public void Mute() {
        mixer.SetFloat("MasterVolume", -80f);
    }

    public void UnMute() {
        // Clearing the parameter drops the override, so the volume stored in the mixer applies
        // again instead of a hard-coded level.
        mixer.ClearFloat("MasterVolume");
    }
}
