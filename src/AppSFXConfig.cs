/*
 * Holds references to the game's sound-effect clips, one music clip and an AudioMixer as public
 * fields on a Unity component. It has no methods, so Unity serializes these fields and shows them
 * in the Inspector, and any playback or mixer use happens in code that reads them from an
 * instance.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AppSFXConfig : MonoBehaviour {

    /// <summary>
    /// Any clip left unassigned in the Inspector reads as null, so callers must expect that for
    /// each field.
    /// </summary>
    public AudioClip car_rides;
    public AudioClip car_rides_backward;
    public AudioClip car_idle;
    public AudioClip car_beep;
    public AudioClip traficLight_green;
    public AudioClip traficLight_changeState;
    public AudioClip traficLight_tick;
    public AudioClip star_taken;
    public AudioClip click;
    public AudioClip button_showed;
    public AudioClip wall_showed;
    public AudioClip task_ready;
    public AudioClip star_added;
    public AudioClip minigame_showed;
    public AudioClip passanger_sit;
    public AudioClip passanger_not_mounted;
    public AudioClip minigame_wining;
    public AudioClip pupils_minigame_wining;
    public AudioClip fuel_no;
    public AudioClip fuel_go;
    public AudioClip fuel_display_tick;
    public AudioClip coin_drop;
    public AudioClip coin_back;
    public AudioClip coin_added;
    public AudioClip ticket_bought;
    public AudioClip ticket_lost;
    public AudioClip figure_rotate;
    public AudioClip form_solved;
    public AudioClip green_tick_final;
    public AudioClip game_win ;
    public AudioClip gas_icon_show;
    public AudioClip passangers_delivered;
    public AudioClip bus_bought;
    public AudioClip main_music;
    /// <summary>
    /// This is the only field whose type comes from the UnityEngine.Audio import, and nothing in
    /// this class ties it to the clips.
    /// </summary>
    public AudioMixer mixer;
}
