// Stand-in for Transitions.Transition of the Transitions animation library (written from its callers):
// animates int/float/double properties of objects from their current value to a target value, driven
// by a WinForms timer on the UI thread, with the progress curve given by an ITransitionType.
using System.Reflection;
using Timer = System.Windows.Forms.Timer;

namespace Transitions;

public class Transition
{
    private const int IntervalMilliseconds = 15;

    private readonly ITransitionType _transitionType;
    private readonly List<TransitionedProperty> _properties = new();
    private Timer _timer;
    private DateTime _startTime;

    public Transition(ITransitionType transitionType)
    {
        _transitionType = transitionType ?? throw new ArgumentNullException(nameof(transitionType));
    }

    /// <summary>Raised once when every property has reached its target value.</summary>
    public event EventHandler<EventArgs> TransitionCompletedEvent;

    /// <summary>Adds a property of the target object to animate towards the destination value.</summary>
    public void add(object target, string propertyName, object destinationValue)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));

        var property = target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
        if (property == null || !property.CanRead || !property.CanWrite)
        {
            throw new ArgumentException($"'{propertyName}' is not a readable and writable property of {target.GetType()}.");
        }

        _properties.Add(new TransitionedProperty(target, property,
            Convert.ToDouble(property.GetValue(target, null)),
            Convert.ToDouble(destinationValue)));
    }

    /// <summary>Starts the animation; returns at once, the properties change on timer ticks.</summary>
    public void run()
    {
        _startTime = DateTime.UtcNow;
        _timer = new Timer { Interval = IntervalMilliseconds };
        _timer.Tick += (_, _) => step();
        _timer.Start();
    }

    private void step()
    {
        var elapsed = (DateTime.UtcNow - _startTime).TotalMilliseconds;
        _transitionType.onTimer((int)elapsed, out var percentage, out var completed);
        if (completed) percentage = 1.0;

        foreach (var property in _properties)
        {
            property.Set(property.Start + (property.End - property.Start) * percentage);
        }

        if (completed)
        {
            _timer.Stop();
            _timer.Dispose();
            TransitionCompletedEvent?.Invoke(this, EventArgs.Empty);
        }
    }

    private sealed class TransitionedProperty
    {
        private readonly object _target;
        private readonly PropertyInfo _property;

        public TransitionedProperty(object target, PropertyInfo property, double start, double end)
        {
            _target = target;
            _property = property;
            Start = start;
            End = end;
        }

        public double Start { get; }
        public double End { get; }

        public void Set(double value)
        {
            var type = _property.PropertyType;
            object converted = type == typeof(int) ? (int)Math.Round(value)
                : type == typeof(float) ? (float)value
                : (object)value;
            _property.SetValue(_target, converted, null);
        }
    }
}
