using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.Evaluator.Exceptions
{
  /// <summary>
  /// A term can't be parsed or evaluated
  /// </summary>
  public class CEvaluatorException : CGetLastErrorException
  {
    public CEvaluatorException(object a_creator, string a_strTerm)
      : base(a_creator,
        new string[] { "Term can't be evaluated: " + a_strTerm, "Term kann nicht ausgewertet werden: " + a_strTerm },
        new string[] { "eng", "deu" })
    {
    }
  }
}
