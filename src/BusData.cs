/*
 * Holds the passengers on one bus, up to a capacity that is fixed at construction. OnUpdate is
 * raised through EventUtil only when a passenger is actually added or removed.
 */
using Data.Passangers;
using Flunity.Utils;
using System;
using System.Linq;
using System.Collections.Generic;

public class BusData {
    private int _capacity;
    public List<PassangerData> passangers;
    public BusSkinType currentView;

    public BusData(int capacity) {
        _capacity = capacity;
        passangers = new List<PassangerData>();
    }

    public event Action OnUpdate;

    public void AddPassanger(PassangerData passanger) {
        // Duplicates and additions past capacity are ignored without an event; for example, with
        // capacity 3 and 3 aboard, nothing is added.
        if (!passangers.Contains(passanger) && _capacity > passangers.Count()) {
            passangers.Add(passanger);
            DispatchUpdate();
        }
    }

    public void RemovePassanger(PassangerData passanger) {
        if (passangers.Contains(passanger)) {
            passangers.Remove(passanger);
            DispatchUpdate();
        }
    }

    public void DispatchUpdate() {
        EventUtil.Dispatch(OnUpdate);
    }

    public int currentPassangersCount {
        get { return passangers.Count; }
    }

    public int capacity {
        get { return _capacity; }
    }
}
