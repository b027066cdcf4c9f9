// Stand-in for the UI kit's data model: named values that raise an event when they change.
using System;
using System.Collections.Generic;

namespace SolreTec
{
    public static class Constants
    {
        public static string OnChanged(string field) => $"On{field}Changed";
    }

    public class EventManager
    {
        private readonly Dictionary<string, Action> _actions = new();
        public void AddAction(string name, Action action) => _actions[name] = _actions.GetValueOrDefault(name) + action;
        public void RemoveAction(string name, Action action) => _actions[name] = _actions.GetValueOrDefault(name) - action;
        public void Invoke(string name) => _actions.GetValueOrDefault(name)?.Invoke();
    }

    public class Model
    {
        private readonly Dictionary<string, object> _values = new();
        public static Model Instance { get; set; } = new();
        public EventManager EventManager { get; } = new();
        public T Get<T>(string field) => _values.TryGetValue(field, out var value) ? (T)value : default;
        public long GetLong(string field) => Convert.ToInt64(Get<object>(field));
        public int GetInt(string field) => Convert.ToInt32(Get<object>(field));
        public bool GetBool(string field, bool defaultValue = false) => _values.TryGetValue(field, out var value) ? (bool)value : defaultValue;

        public void Set(string field, object value)
        {
            _values[field] = value;
            EventManager.Invoke(Constants.OnChanged(field));
        }
    }
}
