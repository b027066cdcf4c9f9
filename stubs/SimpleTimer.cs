// Stand-in for the UI kit's timer: shows a Model field as text whenever it changes.
using System;
using SolreTec;
using UnityEngine;

namespace RocketGame.UI
{
    public class SimpleTimer : MonoBehaviour
    {
        public string Field;

        public string Text { get; private set; }

        public void OnEnable() => Model.Instance.EventManager.AddAction(Constants.OnChanged(Field), OnChanged);
        private void OnChanged() => Text = GetFormatNumString(Convert.ToDouble(Model.Instance.Get<object>(Field)));
        protected virtual string GetFormatNumString(double value) => value.ToString("0.0");
    }
}
