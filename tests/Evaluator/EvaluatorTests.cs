/*
 * Checks the term evaluator as monitor functions use it, with bracketed indexes naming entries of
 * a hashtable. Conditions yield a boolean, and arithmetic terms return their value as a string.
 * Malformed terms raise the project's error, whose text carries the term.
 */
using System.Collections;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.Evaluator;
using IXRIRIO.Evaluator.Exceptions;
using Xunit;

namespace IXRIRIO.Tests.Evaluator
{
  public class EvaluatorTests
  {
    // as CMonitorFunction fills them: "0","1",... first int 0, then the item values as double
    static Hashtable variables(params object[] a_values)
    {
      // Keys are the indexes as text, "0", "1" and so on, which is what [0] and [1] in a term look
      // up.
      Hashtable vars = new Hashtable();
      for (int i = 0; i < a_values.Length; i++)
        vars.Add(i.ToString(), a_values[i]);
      return vars;
    }

    [Theory]
    [InlineData(7.5, 2.0, "True")]
    [InlineData(7.5, 3.0, "False")]
    [InlineData(5.0, 2.0, "False")]
    public void MonitorConditionEvaluatesToTrueOrFalse(double a_item0, double a_item1, string a_expected)
    {
      // 5.0 gives False because > 5 is strict, and 7.5 with 3.0 gives False because < 3 is strict.
      Assert.Equal(a_expected, CEvaluator.evaluateTerm("([0] > 5) & ([1] < 3)", variables(a_item0, a_item1)).ToString());
    }

    [Fact]
    public void WarningTextTermGivesItsValueAsString()
    {
      // CMonitorFunction.sendWarning casts the result of a $...$ term to string
      Assert.Equal((7.5 * 2 - 1).ToString(), (string)CEvaluator.evaluateTerm("[0] * 2 - [1]", variables(7.5, 1)));
    }

    [Theory]
    [InlineData("([0] > 5")]   // open parenthesis
    [InlineData("[0] >")]      // operand missing
    [InlineData("[7] > 5")]    // no such item
    [InlineData("[0] 5")]      // operator missing
    [InlineData("[0] & true")] // not a condition
    public void MalformedTermRaisesTheProjectsError(string a_strTerm)
    {
      CEvaluatorException e = Assert.Throws<CEvaluatorException>(() => CEvaluator.evaluateTerm(a_strTerm, variables(0, 0)));
      Assert.IsAssignableFrom<CGetLastErrorException>(e);
      // The German-language error text must still quote the failing term.
      Assert.Contains(a_strTerm, e.ToString("deu"));
    }

    [Fact]
    public void TwoPrefixOperatorsInARowApplyToTheirOperand()
    {
      // The two minus signs cancel, so the result is 7.5 * 2 = 15, formatted as the current
      // culture does.
      Assert.Equal((7.5 * 2).ToString(), (string)CEvaluator.evaluateTerm("- -[0] * 2", variables(7.5)));
    }
  }
}
