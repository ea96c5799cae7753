/*
 * Serializable passenger record of the lumberjack kind, storing its character and tagging itself
 * with the lumberjack type when constructed.
 */
using System;
using System.Collections.Generic;

namespace Data.Passangers
{
    [Serializable()]
    public class LumberjackPassanger : PassangerData
    {
        public LumberjackCharacter character;

        /// <summary>
        /// Maps each character to a frame index, so CHAR_2 gives frame 1.
        /// </summary>
        public static Dictionary<LumberjackCharacter, int> CHAR_FRAMES_MAP = new Dictionary<LumberjackCharacter, int>
        {
            { LumberjackCharacter.CHAR_1, 0 },
            { LumberjackCharacter.CHAR_2, 1 }
        };
        
        public LumberjackPassanger()
        {
            type = PassangerType.LUMBERJACK;
        }
    }
}
