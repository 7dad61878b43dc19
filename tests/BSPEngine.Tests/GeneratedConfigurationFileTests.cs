using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace BSPEngine.Tests
{
    public class GeneratedConfigurationFileTests
    {
        const string FileXml = @"<GeneratedConfigurationFile xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>
  <Name>config.h</Name>
  <UndefinedVariableValue>0</UndefinedVariableValue>
  <Contents>
    <Fragment xsi:type='BasicFragment'><Lines><string>#define CLOCK $$CLOCK$$ $$MISSING$$</string></Lines></Fragment>
    <Fragment xsi:type='MergeableFragment'><InputName>irqs</InputName></Fragment>
    <Fragment xsi:type='MergeableFragment'><InputName>nothing</InputName></Fragment>
    <Fragment xsi:type='FormattedFragment'>
      <ExtraVariables>
        <IntermediateVariableAssignment xsi:type='FormattedVariable'>
          <Variable>LIST</Variable><InputFormat>[{0}]</InputFormat><Separator>, </Separator>
          <InputVariables><string>A</string><string>NONE</string><string>B</string></InputVariables>
        </IntermediateVariableAssignment>
        <IntermediateVariableAssignment xsi:type='CounterVariable'><Variable>HALF</Variable><FragmentID>irqs</FragmentID><Divisor>2</Divisor><Format>0x{0:x2}</Format></IntermediateVariableAssignment>
        <IntermediateVariableAssignment xsi:type='CounterVariable'><Variable>SELF</Variable></IntermediateVariableAssignment>
      </ExtraVariables>
      <Lines>
        <AdvancedFormattedLine><Format>list=$$LIST$$ half=$$HALF$$ self=$$SELF$$ clock=$$CLOCK$$</Format></AdvancedFormattedLine>
        <AdvancedFormattedLine><Condition xsi:type='Equals'><Expression>$$MODE$$</Expression><ExpectedValue>fast</ExpectedValue></Condition><Format>mode is fast</Format></AdvancedFormattedLine>
        <AdvancedFormattedLine><Condition xsi:type='Equals'><Expression>$$MODE$$</Expression><ExpectedValue>slow</ExpectedValue></Condition><Format>mode is slow</Format></AdvancedFormattedLine>
      </Lines>
    </Fragment>
  </Contents>
</GeneratedConfigurationFile>";

        static FragmentOutputContext Output(GeneratedConfigurationFile file, string undefinedVariableValue)
        {
            var irqs = new FragmentOutputBuffer();
            irqs.Lines.AddRange(new[] { "IRQ0 $$CLOCK$$", "IRQ1", "IRQ2" });
            var self = new FragmentOutputBuffer();
            self.Lines.Add("one");

            var ctx = new FragmentOutputContext
            {
                SystemDictionary = new Dictionary<string, string> { { "CLOCK", "8000000" }, { "A", "a" }, { "MODE", "fast" } },
                OverrideDictionary = new Dictionary<string, string> { { "B", "b" }, { "CLOCK", "16000000" }, { "HALF", "overridden" } },
                GeneratedConfigurationFragments = new Dictionary<string, FragmentOutputBuffer> { { "irqs", irqs }, { "self", self } },
                ThisFragmentID = "self",
                UndefinedVariableValue = undefinedVariableValue,
            };
            foreach (var fragment in file.Contents)
                fragment.Output(ctx);
            return ctx;
        }

        [Fact]
        public void FragmentsAreOutputFromTheirXml()
        {
            var file = (GeneratedConfigurationFile)new XmlSerializer(typeof(GeneratedConfigurationFile)).Deserialize(new StringReader(FileXml));

            var ctx = Output(file, file.UndefinedVariableValue);
            Assert.Equal(new[]
            {
                "#define CLOCK 16000000 0",
                "IRQ0 $$CLOCK$$",
                "IRQ1",
                "IRQ2",
                "list=[a], [b] half=0x01 self=1 clock=16000000",
                "mode is fast",
            }, ctx.Lines);
            Assert.Equal(6, ctx.OutputLineCount);

            Assert.Equal("#define CLOCK 16000000 $$MISSING$$", Output(file, null).Lines[0]);
        }
    }
}
