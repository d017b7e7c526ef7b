/*
 * Enumerations for tokens and values. Nop means no operator and Blank means whitespace; the others
 * cover operators, value types, and the kinds of items in an execution queue.
 */
namespace IXRIRIO.Evaluator
{
  public enum TOperators
  {
    Nop,
    Plus,
    Minus,
    Mul,
    Div,
    UnMinus,
    UnPlus,
    Eq,
    Gr,
    Ls,
    GrEq,
    LsEq,
    NtEq,
    LeftPar,
    RightPar,
    Blank,
    Not,
    And,
    Or
  }

  public enum TVariantType
  {
    vtUnknow,
    vtBool,
    vtInt,
    vtDouble,
    vtString,
    vtDateTime
  }

  public enum TItemType
  {
    itUnknow,
    itString,
    itDigit,
    itDate,
    itVariable,
    itFunction,
    itOperator,
    itBool
  }
}
