/*
 * Evaluates a term by walking the item sequence that CParser.parseTerm returns and keeping
 * intermediate values on one stack. Operands are pushed as double, DateTime, bool or string, with
 * variables looked up by name in the Hashtable. Each operator pops its operands and pushes its
 * result. Any failure while parsing or evaluating, and a stack that doesn't end with exactly one
 * value, becomes a CEvaluatorException naming the term. The single remaining value is returned as
 * text in the current culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using IXRIRIO.Evaluator.Exceptions;

namespace IXRIRIO.Evaluator
{
  /// <summary>
  /// Evaluates terms over variables
  /// </summary>
  public class CEvaluator
  {
    /// <summary>
    /// Evaluates a term
    /// </summary>
    /// <param name="a_strTerm">Term, variables written as [name]</param>
    /// <param name="a_variables">Values of the variables by name</param>
    /// <returns>Result as string ("True"/"False" for conditions)</returns>
    public static object evaluateTerm(string a_strTerm, Hashtable a_variables)
    {
      // Holds intermediate values: for the items 7, 2, Minus it holds 7, then 7 and 2, and Minus
      // leaves 5.0.
      Stack<object> stack = new Stack<object>();
      try
      {
        foreach (CExecutionItem item in new CParser().parseTerm(a_strTerm))
        {
          if (item.itemType == TItemType.itOperator)
            stack.Push(execute(item.operatorType, stack));
          else
            stack.Push(getOperand(item, a_variables));
        }
      }
      catch (Exception)
      {
        // Any exception raised inside is replaced by one CEvaluatorException for the term, and the
        // inner cause is not passed on. Examples are a failed number parse, an unknown variable,
        // casting a number to bool, or popping an empty stack when an operator lacks operands.
        throw new CEvaluatorException(typeof(CEvaluator), a_strTerm);
      }
      // Leftover operands also make the term invalid: the items 1, 2 with no operator leave two
      // values, and an empty term leaves none.
      if (stack.Count != 1)
        throw new CEvaluatorException(typeof(CEvaluator), a_strTerm);
      // Numbers are parsed and formatted with the current culture, so 0.5 comes back as "0,5"
      // under a German culture; a bool comes back as "True" or "False".
      return Convert.ToString(stack.Pop(), CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Gets value of operand
    /// </summary>
    private static object getOperand(CExecutionItem a_item, Hashtable a_variables)
    {
      switch (a_item.itemType)
      {
        case TItemType.itDigit:
          return double.Parse(a_item.value, CultureInfo.CurrentCulture);

        case TItemType.itDate:
          return DateTime.Parse(a_item.value, CultureInfo.CurrentCulture);

        case TItemType.itBool:
          return a_item.boolValue;

        case TItemType.itString:
          return a_item.value;

        case TItemType.itVariable:
          if (!a_variables.ContainsKey(a_item.value))
            throw new ArgumentException(a_item.value);
          object value = a_variables[a_item.value];
          if (value is string || value is bool || value is DateTime)
            return value;
          return Convert.ToDouble(value);

        // Function items also land here, so a term containing a function fails.
        default:
          throw new NotSupportedException(a_item.value);
      }
    }

    /// <summary>
    /// Applies operator to the operands on the stack
    /// </summary>
    private static object execute(TOperators a_operator, Stack<object> a_stack)
    {
      switch (a_operator)
      {
        // Unary operators take a single operand and return before the two pops below.
        case TOperators.UnMinus:
          return -Convert.ToDouble(a_stack.Pop());
        case TOperators.UnPlus:
          return Convert.ToDouble(a_stack.Pop());
        case TOperators.Not:
          return !(bool)a_stack.Pop();
      }
      // b is popped first because it was pushed last: for 7, 2, Minus, a is 7 and b is 2.
      object b = a_stack.Pop();
      object a = a_stack.Pop();
      switch (a_operator)
      {
        case TOperators.Plus:
          // If either side is a string, Plus concatenates, so "a" + 1.0 gives "a1". Otherwise both
          // sides become doubles, so true + 1 gives 2.
          if (a is string || b is string)
            return a.ToString() + b.ToString();
          return Convert.ToDouble(a) + Convert.ToDouble(b);
        case TOperators.Minus:
          return Convert.ToDouble(a) - Convert.ToDouble(b);
        case TOperators.Mul:
          return Convert.ToDouble(a) * Convert.ToDouble(b);
        case TOperators.Div:
          // This is double division: dividing by zero yields infinity or NaN rather than throwing.
          return Convert.ToDouble(a) / Convert.ToDouble(b);
        case TOperators.And:
          return (bool)a && (bool)b;
        case TOperators.Or:
          return (bool)a || (bool)b;
        case TOperators.Eq:
          return compare(a, b) == 0;
        case TOperators.NtEq:
          return compare(a, b) != 0;
        case TOperators.Gr:
          return compare(a, b) > 0;
        case TOperators.Ls:
          return compare(a, b) < 0;
        case TOperators.GrEq:
          return compare(a, b) >= 0;
        case TOperators.LsEq:
          return compare(a, b) <= 0;
        default:
          throw new NotSupportedException(a_operator.ToString());
      }
    }

    /// <summary>
    /// Compares numbers, dates and bools by value, anything else as text
    /// </summary>
    private static int compare(object a, object b)
    {
      // Values of the same IComparable type compare by value. Mixed types compare as text, so 2.0
      // equals "2", and 10.0 is less than "9" because "10" sorts before "9".
      if (a.GetType() == b.GetType() && a is IComparable)
        return ((IComparable)a).CompareTo(b);
      return string.Compare(a.ToString(), b.ToString());
    }
  }
}
