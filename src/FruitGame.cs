/*
 * Owns the round state machine: Start registers the wait and play states and enters WaitRound; Fsm
 * is null until then, so Update must not run first.
 */
using ZalmeNo.FSM;
using FruitSlots._SRC.FSM_Fruit;
using UnityEngine;

namespace FruitSlots._SRC
{
    public class FruitGame : MonoBehaviour
    {
        public Fsm Fsm { get; private set; }

        public void Start()
        {
            Fsm = new Fsm(new SWaitRoundFruit(), new SPlayStartFruit());
            Fsm.Change("WaitRound");
        }

        public void Update() => Fsm.Update();
    }
}
