/*
 * Boarding data for the pupils minigame: the seats, which EPopupBoardingPupils applies to the
 * location on exit, and the pupils to board.
 */
using System.Collections.Generic;
using Data.Minigames.BoardingGame;
using Data.Passangers;

public class PupilsBoardingMinigameData : BoardingMinigameDataBase
{
    // IN Data
    public List<PupilSeatData> seats;
    public List<PupilPassanger> bordingPassangers;
}
