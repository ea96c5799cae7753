/*
 * Collects passengers as they board and notifies subscribers about each one right after it is
 * added to the list.
 */
using System;
using System.Collections.Generic;
using Data.Passangers;

public class BoardingMinigameDataBase
{
    // OUT Data
    public List<PassangerData> bordedPassangers = new List<PassangerData>();

    // Actions
    public event Action<PassangerData> onPassangerBordered;

    // Methods

    public void AddBordedPassanger(PassangerData passanger)
    {
        bordedPassangers.Add(passanger);

        // Dispatch comes after the add, so any handler finds this passenger already in
        // bordedPassangers.
        Flunity.Utils.EventUtil.Dispatch(onPassangerBordered, passanger);
    }
}
