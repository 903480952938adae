// Stand-in for the transition types of the Transitions animation library (written from its callers):
// map the elapsed time to the share of the way done.
namespace Transitions;

public interface ITransitionType
{
    void onTimer(int elapsedMilliseconds, out double percentage, out bool completed);
}

/// <summary>Moves at constant speed over the given time.</summary>
public class TransitionType_Linear : ITransitionType
{
    private readonly double _transitionTime;

    public TransitionType_Linear(int transitionTime)
    {
        if (transitionTime <= 0) throw new ArgumentOutOfRangeException(nameof(transitionTime));
        _transitionTime = transitionTime;
    }

    public void onTimer(int elapsedMilliseconds, out double percentage, out bool completed)
    {
        percentage = elapsedMilliseconds / _transitionTime;
        completed = percentage >= 1.0;
        if (completed) percentage = 1.0;
    }
}

/// <summary>Starts at rest and speeds up evenly until the end of the given time.</summary>
public class TransitionType_Acceleration : ITransitionType
{
    private readonly double _transitionTime;

    public TransitionType_Acceleration(int transitionTime)
    {
        if (transitionTime <= 0) throw new ArgumentOutOfRangeException(nameof(transitionTime));
        _transitionTime = transitionTime;
    }

    public void onTimer(int elapsedMilliseconds, out double percentage, out bool completed)
    {
        var t = elapsedMilliseconds / _transitionTime;
        completed = t >= 1.0;
        percentage = completed ? 1.0 : t * t;
    }
}
