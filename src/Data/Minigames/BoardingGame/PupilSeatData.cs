/*
 * Models the seats in the pupil boarding minigame as a 2 by 4 grid, where each seat has a colour
 * and an optional pupil. GenerateRandomPupilsSeats builds the grid with random colours.
 * CreateSeatsForPupils then recolours the empty seats to match the given pupils.
 */
using Data.Minigames.BoardingGame;
using Data.Passangers;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Data.Minigames.BoardingGame {
    public class PupilSeatData {
        public const int ROWS_COUNT = 2;
        public const int SEATS_IN_ROW = 4;

        public Vector2 position;
        public PupilColor color;
        public PupilPassanger currentPupil;

        public bool IsEmpty() {
            return currentPupil == null;
        }

        public static void CreateSeatsForPupils(List<PupilPassanger> pupils, List<PupilSeatData> seats) {
            var emptyPupilsSeats = seats.Where(it => it.IsEmpty()).ToList();
            for(int i = 0; i < pupils.Count; i++) {
                // Pupils beyond the number of empty seats are skipped. For example, 3 empty seats
                // and 5 pupils recolour only 3 seats, paired by index.
                if(emptyPupilsSeats.Count > i) {
                    emptyPupilsSeats[i].color = pupils[i].color;
                }
            }
        }

        public static PupilColor GetRandomColor() {
            return EnumHelper.RandomEnumValue<PupilColor>();
        }

        public static List<PupilSeatData> GenerateRandomPupilsSeats() {
            var positions = new List<PupilSeatData>();
            for(int i = 1; i <= ROWS_COUNT; i++) {
                for(int j = 1; j <= SEATS_IN_ROW; j++) {
                    var seat = new PupilSeatData();
                    // Positions are 1-based (row, seat), running from (1,1) to (2,4).
                    seat.position = new Vector2(i, j);
                    seat.color = PupilSeatData.GetRandomColor();
                    seat.currentPupil = null;
                    positions.Add(seat);
                }
            }

            return positions;
        }

    }
}
