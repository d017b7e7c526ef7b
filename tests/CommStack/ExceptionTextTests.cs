/*
 * Checks that communication exceptions take their message from an embedded table by language
 * column: English by default, German for "deu", and English again for a column the table lacks. It
 * also checks that every subclass has a row, and that one exception's ToString adds the stack
 * after its text.
 */
using System;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using Xunit;

namespace IXRIRIO.Tests.CommStack
{
  public class ExceptionTextTests
  {
    [Fact]
    public void CommunicationExceptionGivesItsTextFromTheEmbeddedTable()
    {
      CGetLastErrorException e = new CConnectionLostException(this);
      Assert.Equal("Connection lost.", e.Message);
      Assert.Equal("Verbindung verloren.", e.ToString("deu"));
      Assert.Equal("Connection lost.", e.ToString("fra")); // no such column: English
    }

    [Fact]
    public void EveryCommunicationExceptionHasItsRowAndInternalOnesAddTheStack()
    {
      // Walks every type in the exceptions' assembly, so any new subclass without a table row
      // fails here; each is built through the constructor that takes the sender, here the test
      // itself.
      foreach (Type t in typeof(CGetLastErrorException).Assembly.GetTypes())
        if (t.IsSubclassOf(typeof(CGetLastErrorException)))
        {
          CGetLastErrorException e = (CGetLastErrorException)Activator.CreateInstance(t, this);
          Assert.DoesNotContain("not in embedded XML database", e.ToString("deu"));
        }
      // The text comes first and a CRLF separates it from the stack lines that follow.
      Assert.StartsWith("Not enough data.\r\n", new CNotEnoughDataException(this).ToString());
      // The exception is created in this method, so the method's name shows up in its stack.
      Assert.Contains(nameof(EveryCommunicationExceptionHasItsRowAndInternalOnesAddTheStack), new CNotEnoughDataException(this).ToString());
    }
  }
}
