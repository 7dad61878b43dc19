using System.Collections.Generic;

namespace BSPEngine
{
    public class FragmentOutputBuffer
    {
        public readonly List<string> Lines = new List<string>();

        public int OutputLineCount
        {
            get
            {
                return Lines.Count;
            }
        }
    }
}
