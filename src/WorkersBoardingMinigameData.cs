/*
 * Boarding data for the workers minigame: a ticket price and the workers to board, on top of the
 * shared boarded-passenger output.
 */
using System.Collections.Generic;
using Data.Passangers;

public class WorkersBoardingMinigameData : BoardingMinigameDataBase
{
    // IN Data
    public int ticketPrice;
    public List<WorkerPassanger> bordingPassangers;
}
