using System;

namespace BSPEngine
{
    public abstract class PropertyEntry
    {
        public static readonly Type[] EntryTypes = new Type[0];
    }
}
