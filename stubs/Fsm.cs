// Stand-in for the maker's state machine framework: named states, run on entry and by the clock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZalmeNo.FSM
{
    public class StateAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    public class EnterAttribute : Attribute
    {
    }

    public class LoopAttribute(float interval, float delay = 0) : Attribute
    {
        public float Interval { get; } = interval;
        public float Delay { get; } = delay;
    }

    public abstract class AState
    {
        public Fsm Parent { get; internal set; }
    }

    public class Fsm
    {
        private readonly Dictionary<string, AState> _states;
        private Dictionary<MethodInfo, DateTime> _loops = new();

        public Fsm(params AState[] states)
        {
            _states = states.ToDictionary(state => state.GetType().GetCustomAttribute<StateAttribute>().Name);
            foreach (var state in states)
            {
                state.Parent = this;
            }
        }

        public string Current { get; private set; }

        public void Change(string name)
        {
            Current = name;
            _loops = new();
            if (!_states.TryGetValue(name, out var state))
            {
                return;
            }

            var methods = state.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var method in methods.Where(m => m.IsDefined(typeof(LoopAttribute))))
            {
                _loops[method] = DateTime.Now.AddSeconds(method.GetCustomAttribute<LoopAttribute>().Delay);
            }

            foreach (var method in methods.Where(m => m.IsDefined(typeof(EnterAttribute))))
            {
                method.Invoke(state, null);
            }
        }

        public void Update()
        {
            var loops = _loops;
            foreach (var method in loops.Keys.Where(m => DateTime.Now >= loops[m]).ToList())
            {
                loops[method] = loops[method].AddSeconds(method.GetCustomAttribute<LoopAttribute>().Interval);
                method.Invoke(_states[Current], null);
                if (_loops != loops)
                {
                    return;
                }
            }
        }
    }
}
