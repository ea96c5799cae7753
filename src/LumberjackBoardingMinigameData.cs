/*
 * Boarding data for the lumberjack minigame: the lumberjacks to board, on top of the shared list
 * of boarded passengers.
 */
using System.Collections.Generic;
using Data.Passangers;

public class LumberjackBoardingMinigameData : BoardingMinigameDataBase
{
    // IN Data
    public List<LumberjackPassanger> bordingPassangers;
}
