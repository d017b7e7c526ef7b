using System.Collections.Generic;

namespace IXRIRIO.Evaluator
{
  /// <summary>
  /// Operators waiting for their operands while parsing
  /// </summary>
  public class COperatorStack : Stack<TOperators>
  {
  }
}
