// Stand-in for the Cardboard SDK of the VR device: the host pulls the trigger by setting
// Triggered for one frame.
public class Cardboard
{
    public static readonly Cardboard SDK = new Cardboard();

    public bool Triggered;
}
