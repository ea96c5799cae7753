/*
 * Defines level objectives that report every state change through onStatusUpdate. The base class
 * holds completed, which only subclasses can set, and completeShowed. Each of these fires the
 * event only when its value actually changes. DeliveryLocationTask tracks passengers of one type.
 * Changing either of its counts resets updateShowed and fires an update. A change to
 * deliveredCount also sets completed once the target is reached.
 */
using Data.Passangers;
using Flunity.Utils;
using System;

public abstract class LocationTask {
    public event Action<LocationTask> onStatusUpdate;

    private bool _completeShowed;
    public bool updateShowed;
    private bool _completed;

    public void OnStatusUpdate() {
        EventUtil.Dispatch(onStatusUpdate, this);
    }

    public bool completeShowed {
        get { return _completeShowed; }
        set {
            if (_completeShowed != value) {
                _completeShowed = value;
                OnStatusUpdate();
            }
        }
    }

    public bool completed {
        get { return _completed; }
        protected set {
            if (_completed != value) {
                _completed = value;
                OnStatusUpdate();
            }
        }
    }
}

public class DeliveryLocationTask : LocationTask {

    private readonly PassangerType _passangerType;

    private int _waitingCout;

    private int _deliveredCount;

    private readonly int _deliverCount;

    public DeliveryLocationTask(PassangerType passangerType, int count) {
        _deliverCount = count;
        _waitingCout = count;
        _passangerType = passangerType;
    }

    public PassangerType passangerType {
        get { return _passangerType; }
    }

    public int deliverCount {
        get { return _deliverCount; }
    }

    public int waitingCount {
        get { return _waitingCout; }
        set {
            if (_waitingCout != value) {
                _waitingCout = value;
                updateShowed = false;
                OnStatusUpdate();
            }
        }
    }

    public int deliveredCount {
        get { return _deliveredCount; }
        set {
            if (_deliveredCount != value) {
                _deliveredCount = value;
                updateShowed = false;
                OnStatusUpdate();
                // Runs after the dispatch above, so listeners first see the new count with the old
                // completed value. For example, with a target of 5, going from 4 to 5 fires two
                // updates.
                completed = deliveredCount >= _deliverCount;
            }
        }
    }
}
