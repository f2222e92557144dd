// Stand-in for AGBModern (not to be had): the console's ten buttons, in KEYINPUT's bit order.
namespace AGBModern;

public enum Buttons
{
    A, B, Select, Start, Right, Left, Up, Down, R, L,
}
