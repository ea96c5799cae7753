/*
 * Serializable passenger record of the pupil kind, storing a character and a color, with static
 * tables that turn each of them into a frame index; the constructor tags the record with the pupil
 * type.
 */
using System;
using System.Collections.Generic;

namespace Data.Passangers
{
    [Serializable()]
    public class PupilPassanger : PassangerData
    {
        public PupilCharacter character;
        public PupilColor color;

        /// <summary>
        /// Colors map to frames 0 through 3 in order, so COLOR_3 gives frame 2.
        /// </summary>
        public static Dictionary<PupilColor, int> COLOR_FRAMES_MAP = new Dictionary<PupilColor, int>
        {
            { PupilColor.COLOR_1, 0 },
            { PupilColor.COLOR_2, 1 },
            { PupilColor.COLOR_3, 2 },
            { PupilColor.COLOR_4, 3 }
        };

        /// <summary>
        /// The eight characters map to frames 0 through 7, so CHAR_5 gives frame 4.
        /// </summary>
        public static Dictionary<PupilCharacter, int> CHAR_FRAMES_MAP = new Dictionary<PupilCharacter, int>
        {
            { PupilCharacter.CHAR_1, 0 },
            { PupilCharacter.CHAR_2, 1 },
            { PupilCharacter.CHAR_3, 2 },
            { PupilCharacter.CHAR_4, 3 },
            { PupilCharacter.CHAR_5, 4 },
            { PupilCharacter.CHAR_6, 5 },
            { PupilCharacter.CHAR_7, 6 },
            { PupilCharacter.CHAR_8, 7 }
        };

        public PupilPassanger()
        {
            type = PassangerType.PUPIL;
        }
    }
}
