using System.Collections.Generic;

namespace IXRIRIO.Evaluator
{
  /// <summary>
  /// Element of the execution queue: an operand or an operator
  /// </summary>
  public class CExecutionItem
  {
    private TItemType m_itemType;
    private TOperators m_operator = TOperators.Nop;
    private string m_strValue;
    private bool m_bValue;
    private List<string> m_arguments;

    /// <summary>
    /// Operator item
    /// </summary>
    public CExecutionItem(TOperators a_operator)
    {
      m_itemType = TItemType.itOperator;
      m_operator = a_operator;
    }

    /// <summary>
    /// Operand item (string, digit, date or variable name) in its source text
    /// </summary>
    public CExecutionItem(TItemType a_itemType, string a_strValue)
    {
      m_itemType = a_itemType;
      m_strValue = a_strValue;
    }

    /// <summary>
    /// Function item with the source texts of its arguments
    /// </summary>
    public CExecutionItem(string a_strFunctionName, List<string> a_arguments)
    {
      m_itemType = TItemType.itFunction;
      m_strValue = a_strFunctionName;
      m_arguments = a_arguments;
    }

    /// <summary>
    /// Boolean constant
    /// </summary>
    public CExecutionItem(bool a_bValue)
    {
      m_itemType = TItemType.itBool;
      m_bValue = a_bValue;
    }

    public TItemType itemType
    {
      get { return m_itemType; }
    }

    public TOperators operatorType
    {
      get { return m_operator; }
    }

    public string value
    {
      get { return m_strValue; }
    }

    public bool boolValue
    {
      get { return m_bValue; }
    }

    public List<string> arguments
    {
      get { return m_arguments; }
    }
  }
}
