using System.Collections.Generic;
using System.Xml.Serialization;

namespace BSPEngine
{
    [XmlInclude(typeof(Condition.Equals))]
    public abstract class Condition
    {
        public abstract bool IsTrue(Dictionary<string, string> systemDictionary, Dictionary<string, string> overrideDictionary, string undefinedVariableValue);

        public new class Equals : Condition
        {
            public string Expression;
            public string ExpectedValue;

            public override bool IsTrue(Dictionary<string, string> systemDictionary, Dictionary<string, string> overrideDictionary, string undefinedVariableValue)
            {
                return FragmentOutputContext.ExpandVariables(Expression, undefinedVariableValue, overrideDictionary, systemDictionary) == ExpectedValue;
            }
        }
    }
}
