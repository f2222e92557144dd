// Stand-in for AGBModern (not to be had): the console's ten buttons, in KEYINPUT's bit order.
namespace AGBModern;

public enum Buttons
{
    A, B, Select, Start, Right, Left, Up, Down, R, L,

    // The controls page's names for the directions.
    A_Up = Up, A_Down = Down, A_Left = Left, A_Right = Right,
}
