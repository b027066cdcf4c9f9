/*
 * Base for a seat's button: enabling calls Bind and disabling calls Unbind, both empty here for
 * subclasses to override.
 */
using SolreTec;
using UnityEngine;

namespace FruitSlots._SRC
{
    public class FruitPlayerSectorButton : MonoBehaviour
    {
        public int Index;
        protected Model Model => Model.Instance;
        public void OnEnable() => Bind();
        public void OnDisable() => Unbind();

        protected virtual void Bind()
        {
        }

        protected virtual void Unbind()
        {
        }
    }
}
