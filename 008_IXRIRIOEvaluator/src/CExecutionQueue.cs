using System.Collections.Generic;

namespace IXRIRIO.Evaluator
{
  /// <summary>
  /// Items of a parsed term in execution (postfix) order
  /// </summary>
  public class CExecutionQueue : Queue<CExecutionItem>
  {
  }
}
