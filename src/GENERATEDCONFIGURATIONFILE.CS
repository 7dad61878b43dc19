using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace BSPEngine
{
    public struct GeneratedConfigurationFile
    {
        public string Name;
        public Condition Condition;
        /// <summary>
        /// What to use for expanding unknown variables, missing from the system dictionary (i.e. no BSP or MCU variable). If this is unset, the original input will be used.
        /// </summary>
        public string UndefinedVariableValue;
        public Fragment[] Contents;

        [XmlInclude(typeof(Fragment.BasicFragment))]
        [XmlInclude(typeof(Fragment.MergeableFragment))]
        [XmlInclude(typeof(Fragment.FormattedFragment))]
        public abstract class Fragment
        {
            public abstract void Output(FragmentOutputContext ctx);

            public class BasicFragment : Fragment
            {
                public string[] Lines;

                public override void Output(FragmentOutputContext ctx)
                {
                    if (Lines == null)
                        return;
                    foreach (var s in Lines)
                        ctx.AppendLine(s, null);
                }
            }

            public class MergeableFragment : Fragment
            {
                public string InputName;

                public override void Output(FragmentOutputContext ctx)
                {
                    FragmentOutputBuffer input;
                    if (ctx.GeneratedConfigurationFragments.TryGetValue(InputName, out input))
                        ctx.AppendFragment(input);
                }
            }

            public class FormattedFragment : Fragment
            {
                public IntermediateVariableAssignment[] ExtraVariables;
                public AdvancedFormattedLine[] Lines;

                [XmlInclude(typeof(Fragment.FormattedFragment.IntermediateVariableAssignment.FormattedVariable))]
                [XmlInclude(typeof(Fragment.FormattedFragment.IntermediateVariableAssignment.CounterVariable))]
                public abstract class IntermediateVariableAssignment
                {
                    public string Variable;
                    public abstract string ComputeValue(FragmentOutputContext ctx);

                    /// <summary>
                    /// Concatenates a set of variables (in the System or the Advanced (BSP/MCU-derived) Dictionary) into one output variable separated by a Separator.
                    /// </summary>
                    public class FormattedVariable : IntermediateVariableAssignment
                    {
                        /// <summary>
                        /// Optional format (with {0} placeholder) for each of the InputVariables (in order).
                        /// </summary>
                        public string InputFormat;
                        public string[] InputVariables;
                        public string Separator;

                        public override string ComputeValue(FragmentOutputContext ctx)
                        {
                            if (InputVariables == null || string.IsNullOrEmpty(this.Variable))
                                return null;
                            var sb = new StringBuilder();
                            foreach (var name in InputVariables)
                            {
                                string v = null;
                                if ((ctx.OverrideDictionary != null && ctx.OverrideDictionary.TryGetValue(name, out v))
                                || (ctx.SystemDictionary != null && ctx.SystemDictionary.TryGetValue(name, out v)))
                                {
                                    if (!string.IsNullOrEmpty(v))
                                    {
                                        if (sb.Length > 0 && !string.IsNullOrEmpty(this.Separator))
                                            sb.Append(Separator);
                                        if (string.IsNullOrEmpty(InputFormat))
                                            sb.Append(v);
                                        else
                                            sb.AppendFormat(InputFormat, v);
                                    }
                                }
                            }
                            return sb.ToString();
                        }

                    }

                    public class CounterVariable : IntermediateVariableAssignment
                    {
                        /// <summary>
                        /// Which GeneratedConfigurationFragment to use for the count. If unset, uses ThisFragmentID of the context.
                        /// </summary>
                        public string FragmentID;
                        public int Divisor = 1;
                        public string Format;

                        public override string ComputeValue(FragmentOutputContext ctx)
                        {
                            var id = this.FragmentID ?? ctx.ThisFragmentID;
                            if (id == null || Divisor <= 0)
                                return null;
                            var count = 0;
                            FragmentOutputBuffer fb;
                            if (ctx.GeneratedConfigurationFragments.TryGetValue(id, out fb))
                                count = fb.OutputLineCount;
                            return string.Format(Format ?? "{0}", count / Divisor);
                        }
                    }
                }

                public struct AdvancedFormattedLine
                {
                    public Condition Condition;
                    public string Format;
                }

                public override void Output(FragmentOutputContext ctx)
                {
                    if (Lines == null)
                        return;

                    Dictionary<string, string> extraVariables = null;
                    if (ExtraVariables != null)
                    {
                        extraVariables = new Dictionary<string, string>();
                        foreach (var v in ExtraVariables)
                        {
                            var value = v.ComputeValue(ctx);
                            if (value != null)
                                extraVariables[v.Variable] = value;
                        }
                    }

                    foreach (var item in Lines)
                        if (item.Condition == null || item.Condition.IsTrue(ctx.SystemDictionary, extraVariables ?? ctx.OverrideDictionary, null))
                            ctx.AppendLine(item.Format, extraVariables);
                }
            }
        }
    }
}
