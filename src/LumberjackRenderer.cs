/*
 * Builds a lumberjack skin name from CHAR_FRAMES_MAP plus one, so a mapped value of 0 gives
 * "loggers1Front".
 */
using UnityEngine;
using Data;
using Data.Passangers;

public class LumberjackRenderer : PassangerRenderer
{
    private LumberjackPassanger _data;

    public override string GetSkinName()
    {
        return string.Format("loggers{0}Front", LumberjackPassanger.CHAR_FRAMES_MAP[_data.character] + 1);
    }

    public override void ApplyData(PassangerData data)
    {
        _data = data as LumberjackPassanger;
    }
}
