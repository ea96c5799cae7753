/// <summary>
/// Location task with a read-only kind fixed at construction, marked completed by one Complete
/// call.
/// </summary>
public class OneStepTask : LocationTask
{
    private OneStepTaskType _type;

    public OneStepTask(OneStepTaskType type)
    {
        _type = type;
    }

    public OneStepTaskType type
    {
        get
        {
            return _type;
        }
    }

    public void Complete()
    {
        completed = true;
    }
}
