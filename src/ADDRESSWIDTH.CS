namespace BSPEngine
{
    public enum AddressWidth
    {
        Address32Bits,
    }
}
