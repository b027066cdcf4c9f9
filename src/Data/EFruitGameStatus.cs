/*
 * The two phases a fruit state can report: betting and play start.
 */
namespace FruitSlots._SRC.Data
{
    public enum EFruitGameStatus
    {
        Bet,
        PlayStart
    }
}
