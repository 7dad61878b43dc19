namespace BSPEngine
{
    public enum SimplifiedMessageBoxIcon
    {
        Question,
        Information,
    }
}
