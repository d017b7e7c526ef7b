/*
 * Turns an infix expression string into a postfix queue of execution items, using the
 * shunting-yard method. parseTerm walks the text with one position index that every helper takes
 * by ref and moves past what it reads. At each position, isOperator either returns an operator or
 * Nop, in which case getOperand reads an operand. Operators pass through processOperatorStack,
 * which uses getPrivelege to decide what moves from the operator stack to the queue. Operators
 * still on the stack at the end are appended. For example, "1+2*3" yields 1 2 3 * +.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace IXRIRIO.Evaluator
{
  /// <summary>
  /// Parsing terms for evaluating
  /// </summary>
  public class CParser
  {
    /// <summary>
    /// Characters that end a bare word in getOperand. Every one of them is consumed by isOperator
    /// first, so a bare word always starts with a character outside this set and is never empty.
    /// </summary>
    private static char[] DIVIDERS = new char[] { '+', '-', '*', '/', '(', ')', '<', '>'
      , '\n', '\t', ' ', '!', '&', '|', '=' };

    /// <summary>
    /// Parsing term for evaluating
    /// </summary>
    /// <param name="a_strTermForParsing">Term for parsing</param>
    /// <returns>Queue with evaluating arguments</returns>
    public CExecutionQueue parseTerm(string a_strTermForParsing)
    {
      COperatorStack a_operatorStack = new COperatorStack();
      CExecutionQueue a_retQueue = new CExecutionQueue();
      string strSrc = a_strTermForParsing;
      int pos = 0;
      // True at the start and after any operator except ')', so a '+' or '-' in that position is
      // unary. "-3" gives UnMinus, while in "2-3" and "(1)-2" the minus is binary.
      bool isFirstOperator = true;
      while (pos < strSrc.Length)
      {
        TOperators b_operator;
        // A match already moves pos past the operator. Nop leaves pos unchanged, and the character
        // there starts an operand.
        if ((b_operator = isOperator(strSrc, isFirstOperator, ref pos)) !=
            TOperators.Nop)
        {
          // Whitespace is skipped without changing isFirstOperator, so "- 3" is still read as a
          // unary minus.
          if (b_operator != TOperators.Blank)
          {
            processOperatorStack(b_operator, a_operatorStack, a_retQueue);
            if (b_operator == TOperators.RightPar)
              isFirstOperator = false;
            else
              isFirstOperator = true;
          }
        }
        else
        {
          a_retQueue.Enqueue(getOperand(strSrc, ref pos));
          isFirstOperator = false;
        }
      }
      // Remaining operators are popped top first. For "1+2*3", '*' is emitted before '+'.
      while (a_operatorStack.Count > 0)
        a_retQueue.Enqueue(new CExecutionItem(a_operatorStack.Pop()));
      return a_retQueue;
    }

    /// <summary>
    /// Checks position in string for operator
    /// </summary>
    /// <param name="s">Source string</param>
    /// <param name="isFirstOperator">Before this operator hasn't another</param>
    /// <param name="pos">Parsed position in source string</param>
    /// <returns>Returned operator if present</returns>
    private TOperators isOperator(string s, bool isFirstOperator, ref int pos)
    {
      TOperators eresult = TOperators.Nop;
      // Relies on the caller keeping pos below s.Length.
      switch (s[pos])
      {
        case '\n':
        case '\t':
        case ' ':
          pos++;
          eresult = TOperators.Blank;
          break;

        case '+':
          if (isFirstOperator)
            eresult = TOperators.UnPlus;
          else
            eresult = TOperators.Plus;
          pos++;
          break;

        case '-':
          if (isFirstOperator)
            eresult = TOperators.UnMinus;
          else
            eresult = TOperators.Minus;
          pos++;
          break;

        case '*':
          eresult = TOperators.Mul;
          pos++;
          break;

        case '/':
          eresult = TOperators.Div;
          pos++;
          break;

        case '(':
          eresult = TOperators.LeftPar;
          pos++;
          break;

        case ')':
          eresult = TOperators.RightPar;
          pos++;
          break;

        case '&':
          eresult = TOperators.And;
          pos++;
          break;

        case '|':
          eresult = TOperators.Or;
          pos++;
          break;

        case '!':
          // "!=" gives NtEq and consumes two characters. Otherwise '!' alone is Not.
          if (s.Length > pos + 1)
            if (s[pos + 1] == '=')
            {
              eresult = TOperators.NtEq;
              pos += 2;
              break;
            }
          eresult = TOperators.Not;
          pos++;
          break;

        case '<':
          // "<=" gives LsEq and "<>" is a second spelling of NtEq. The length checks keep a
          // trailing '<' from reading past the end.
          if (s.Length > pos + 1 && s[pos + 1] == '=')
          {
            eresult = TOperators.LsEq;
            pos += 2;
          }
          else if (s.Length > pos + 1 && s[pos + 1] == '>')
          {
            eresult = TOperators.NtEq;
            pos += 2;
          }
          else
          {
            eresult = TOperators.Ls;
            pos += 1;
          }
          break;

        case '>':
          if (s.Length > pos + 1 && s[pos + 1] == '=')
          {
            eresult = TOperators.GrEq;
            pos += 2;
          }
          else
          {
            eresult = TOperators.Gr;
            pos += 1;
          }
          break;

        // Only the one-character form is recognised, so each '=' yields its own Eq.
        case '=':
          eresult = TOperators.Eq;
          pos++;
          break;

        // Leaves Nop and pos untouched, so the caller treats this character as the start of an
        // operand.
        default:
          break;
      }
      return eresult;
    }

    /// <summary>
    /// Gets privelege of operator
    /// </summary>
    /// <param name="op">Operator</param>
    /// <returns>Value of privelege</returns>
    private int getPrivelege(TOperators op)
    {
      // Higher values bind tighter. LeftPar has 0, so no ordinary operator ever pops it, and the
      // '(' marks the point where popping stops.
      switch (op)
      {
        case TOperators.LeftPar:
          return 0;

        case TOperators.RightPar:
          return 1;

        case TOperators.Eq:
        case TOperators.Gr:
        case TOperators.Ls:
        case TOperators.GrEq:
        case TOperators.LsEq:
        case TOperators.NtEq:
          return 2;

        case TOperators.Plus:
        case TOperators.Minus:
        case TOperators.Or:
          return 3;

        case TOperators.Mul:
        case TOperators.Div:
        case TOperators.And:
          return 4;

        case TOperators.UnMinus:
        case TOperators.UnPlus:
        case TOperators.Not:
          return 5;

        default:
          return 5;
      }
    }

    /// <summary>
    /// Checks element on operator stack
    /// </summary>
    /// <param name="op">Operator</param>
    /// <param name="a_operatorStack">Stack for evaluating</param>
    /// <param name="a_retQueue">Queue for evaluation</param>
    private void processOperatorStack(TOperators op, COperatorStack a_operatorStack,
      CExecutionQueue a_retQueue)
    {
      // With nothing to compare against, the operator is pushed directly.
      if (a_operatorStack.Count == 0)
      {
        a_operatorStack.Push(op);
        return;
      }
      if (op == TOperators.LeftPar)
      {
        a_operatorStack.Push(op);
        return;
      }
      // Moves operators to the queue until the matching '(' is reached. That '(' is discarded, and
      // ')' itself is never pushed here.
      if (op == TOperators.RightPar)
      {
        while (a_operatorStack.Count > 0)
        {
          TOperators operator1 = a_operatorStack.Pop();
          if (operator1 != TOperators.LeftPar)
            a_retQueue.Enqueue(new CExecutionItem(operator1));
          else
            break;
        }
        return;
      }
      // Pops operators of equal or higher priority first, which makes binary operators
      // left-associative: "8-2-1" gives 8 2 - 1 -. Unary operators never pop anything, so in "--2"
      // both UnMinus tokens stack up and are applied innermost first.
      while (a_operatorStack.Count > 0)
      {
        TOperators t2 = a_operatorStack.Peek();
        if (getPrivelege(op) <= getPrivelege(t2) && op != TOperators.UnMinus
            && op != TOperators.UnPlus && op != TOperators.Not)
          a_retQueue.Enqueue(new CExecutionItem(a_operatorStack.Pop()));
        else
          break;
      }
      a_operatorStack.Push(op);
    }

    /// <summary>
    /// Gets operand from string
    /// </summary>
    /// <param name="strSrc">Source string</param>
    /// <param name="pos">Parsed position in source string</param>
    /// <returns>Operand</returns>
    private CExecutionItem getOperand(string strSrc, ref int pos)
    {
      // The first character picks the operand kind. Double or single quote means a string, '[' a
      // variable, a digit, '.' or ',' a number, and '#' a date.
      switch (strSrc[pos])
      {
        case '"':
          return new CExecutionItem(TItemType.itString, getString(strSrc, ref pos));

        case '\'':
          return new CExecutionItem(TItemType.itString, getString2(strSrc, ref pos));

        case '[':
          return new CExecutionItem(TItemType.itVariable, getVariable(strSrc, ref pos));

        case '.':
        case ',':
          return new CExecutionItem(TItemType.itDigit, getNumber(strSrc, ref pos));

        case '#':
          return new CExecutionItem(TItemType.itDate, getDate(strSrc, ref pos));

        default:
          if (Char.IsDigit(strSrc[pos]))
            return new CExecutionItem(TItemType.itDigit, getNumber(strSrc, ref pos));
          break;
      }
      // Anything else is a bare word that runs to the next divider or the end. If '(' follows
      // immediately, it is a function name with its arguments, as in "max(1;2)". Otherwise "true"
      // or "false" in any case becomes a boolean, and any other word becomes a plain string.
      int st = pos;
      int pos1 = strSrc.IndexOfAny(DIVIDERS, pos);
      if (pos1 < 0) pos1 = strSrc.Length;
      string item = strSrc.Substring(pos, pos1 - st); pos = pos1;
      if (pos < strSrc.Length)
        if (strSrc[pos] == '(')
          return new CExecutionItem(item, getFunction(strSrc, ref pos));
      if (string.Compare(item, "true", true) == 0)
        return new CExecutionItem(true);
      if (string.Compare(item, "false", true) == 0)
        return new CExecutionItem(false);
      return new CExecutionItem(TItemType.itString, item);
    }

    /// <summary>
    /// Gets string from string
    /// </summary>
    /// <param name="strSrc">Source string</param>
    /// <param name="pos">Parsed position in source string</param>
    /// <returns>String</returns>
    private string getString(string strSrc, ref int pos)
    {
      // pos starts on the opening quote and ends one past the closing one, and the substring drops
      // both quotes. For "\"ab\"+1", the result is "ab" with pos at 4. There is no escape
      // handling. Without a closing quote, the rest of the text is taken and pos ends beyond the
      // last character, which ends the parseTerm loop.
      int start = pos++;
      while (pos < strSrc.Length && strSrc[pos] != '\"')
        pos++;

      pos++;
      return strSrc.Substring(start + 1, pos - start - 2);
    }

    /// <summary>
    /// Same as getString, but delimited by single quotes.
    /// </summary>
    private string getString2(string strSrc, ref int pos)
    {
      int start = pos++;
      while (pos < strSrc.Length && strSrc[pos] != '\'')
        pos++;

      pos++;
      return strSrc.Substring(start + 1, pos - start - 2);
    }

    /// <summary>
    /// Gets date from string
    /// </summary>
    /// <param name="strSrc">Source string</param>
    /// <param name="pos">Parsed position in source string</param>
    /// <returns>Date</returns>
    private string getDate(string strSrc, ref int pos)
    {
      // Returns the raw text between the '#' marks without interpreting it as a date.
      int start = pos++;
      while (pos < strSrc.Length && strSrc[pos] != '#')
        pos++;

      pos++;
      return strSrc.Substring(start + 1, pos - start - 2);
    }

    /// <summary>
    /// Gets variable from string
    /// </summary>
    /// <param name="strSrc">Source string</param>
    /// <param name="pos">Parsed position in source string</param>
    /// <returns>Variable</returns>
    private string getVariable(string strSrc, ref int pos)
    {
      // level counts bracket depth, so nested brackets stay inside the name. "[a[1]]" yields
      // "a[1]" with pos at 6.
      int start = pos;
      int level = 1;
      pos++;
      while (pos < strSrc.Length)
      {
        switch (strSrc[pos])
        {
          case '[':
            level++;
            break;

          case ']':
            level--;
            break;

          default:
            break;
        }
        pos++;
        if (level == 0) break;
      }
      return (strSrc.Substring(start + 1, pos - start - 2));
    }

    /// <summary>
    /// Gets number from string
    /// </summary>
    /// <param name="strSrc">Source string</param>
    /// <param name="pos">Parsed position in source string</param>
    /// <returns>Number</returns>
    private string getNumber(string strSrc, ref int pos)
    {
      // Takes the longest run of digits, '.' and ','.
      int start = pos;
      while (pos < strSrc.Length)
      {
        char c = strSrc[pos];
        if (Char.IsDigit(c) || c == '.' || c == ',')
        {
          pos++;
          continue;
        }
        else break;
      }
      string num = strSrc.Substring(start, pos - start);
      // Every '.' or ',' becomes the first character of the current culture's decimal separator,
      // so "1.5" and "1,5" produce the same string.
      string sep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
      string s = "";
      for (int i = 0; i < num.Length; i++)
        switch (num[i])
        {
          case '.':
          case ',':
            s += sep[0];
            break;
          default:
            s += num[i];
            break;
        }
      return s;
    }

    /// <summary>
    /// Gets function from string
    /// </summary>
    /// <param name="strSrc">Source string</param>
    /// <param name="pos">Parsed position in source string</param>
    /// <returns>Arguments of function</returns>
    private List<string> getFunction(string strSrc, ref int pos)
    {
      // pos arrives on '(' and is moved past it, and start marks where the current argument
      // begins.
      int start = ++pos;
      bool isNotString = true;
      // Records which quote opened a string, so only the same kind closes it. Parentheses and ';'
      // inside strings are ignored.
      char quote = '\"';
      int level = 1;
      List<string> t_List = new List<string>();
      // Stops at the ')' that closes this call: depth 1 and outside any string.
      while (strSrc.Length > pos && !(strSrc[pos] == ')' && level == 1 && isNotString))
      {
        switch (strSrc[pos])
        {
          case '\"':
          case '\'':
            if (isNotString)
            {
              quote = strSrc[pos];
              isNotString = false;
            }
            else if (strSrc[pos] == quote)
              isNotString = true;
            break;

          case '(':
            if (isNotString)
              level++;
            break;

          case ')':
            if (isNotString)
              level--;
            break;

          // ';' at the top level separates arguments, which leaves ',' free to act as a decimal
          // separator in numbers.
          case ';':
            if (level == 1)
              if (isNotString)
              {
                t_List.Add(strSrc.Substring(start, pos - start));
                start = pos + 1;
              }
            break;

          default:
            break;
        }
        pos++;
      }
      // Adds the last argument and then skips the closing ')'. Arguments stay raw text:
      // "f(1;g(2;3);'a;b')" gives "1", "g(2;3)" and "'a;b'", while "f()" gives one empty string.
      t_List.Add(strSrc.Substring(start, pos - start));
      pos++;
      return t_List;
    }
  }
}
