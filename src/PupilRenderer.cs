/*
 * Builds a pupil's skin name from the character and colour frame indices, each shifted by one;
 * indices 0 and 2 give char1Body3.
 */
using UnityEngine;
using Data.Passangers;

public class PupilRenderer : PassangerRenderer {

	private PupilPassanger _data;

	public override string GetSkinName(){
		return string.Format ("char{0}Body{1}",
			PupilPassanger.CHAR_FRAMES_MAP[_data.character]+1,
			PupilPassanger.COLOR_FRAMES_MAP[_data.color]+1);
	}

	public override void ApplyData(PassangerData data){
		// The as cast yields null for data that is not a PupilPassanger, and GetSkinName relies on
		// ApplyData having set _data.
		_data = data as PupilPassanger;
	}

}
