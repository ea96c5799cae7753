/*
 * Builds a worker's front-facing skin name from the character frame index plus one, so index 0
 * gives workers1Front.
 */
using UnityEngine;
using Data.Passangers;

public class WorkerRenderer : PassangerRenderer {

	private WorkerPassanger _data;

	public override string GetSkinName(){
		return string.Format ("workers{0}Front",
			WorkerPassanger.CHAR_FRAMES_MAP[_data.character]+1);
	}

	public override void ApplyData(PassangerData data){
		_data = data as WorkerPassanger;
	}

}
