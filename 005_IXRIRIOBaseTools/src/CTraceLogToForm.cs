/*
 * Trace listener that collects Write fragments in m_line until WriteLine arrives. It then prefixes
 * the time and the calling method's signature, and queues the whole line in its own CTraceForm,
 * which it creates and shows on construction.
 */
using System;
using System.Diagnostics;

namespace IXRIRIO.BaseTools
{
	public class CTraceLogToForm : TraceListener
	{
		private CTraceForm m_traceForm	= new CTraceForm();

		System.Text.StringBuilder m_line = new System.Text.StringBuilder();

		public					CTraceLogToForm()
		{
			m_traceForm.Show();
		}

		public override void		Write( string message )
		{
			m_line.Append( message );
		}

		public override void		WriteLine( string message )
		{
			m_line.Append( message );

			m_traceForm.writeLine( getPreambleMessage() + m_line.ToString() );
			m_line.Length = 0;
		}

		/// <summary>
		/// NoInlining keeps this method as frame 0, so the walk below can safely start at index 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string							getPreambleMessage()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// get the reflected type
			System.Diagnostics.StackTrace	trace	= new System.Diagnostics.StackTrace();
			System.Diagnostics.StackFrame	frame;
			System.Reflection.MethodBase	mi;

			int			stackframeIndex = 0;
			string		dc;
			// Skips frames whose type name starts with "System" or ends with this listener's name,
			// reaching the real caller. Foo.Run(int n) calling Trace.WriteLine yields a prefix
			// such as "14:05:09:123: Ns.Foo.Run( Int32 n ): ".
			do 
			{
				stackframeIndex++;
				frame = trace.GetFrame( stackframeIndex );
				mi = frame.GetMethod();
				dc = mi.ReflectedType != null ? mi.ReflectedType.FullName : ""; 
			} while ( stackframeIndex < trace.FrameCount - 1 && ( dc.StartsWith( "System" ) || dc.EndsWith( "CTraceLogToForm" ) ));

			sb.Append( System.DateTime.Now.ToString( "HH:mm:ss:fff" ) );
			sb.Append( ": " );
			sb.Append( dc );
			sb.Append( "." );
			sb.Append( mi.Name );
			sb.Append( "( " );
			System.Reflection.ParameterInfo[] pars = mi.GetParameters();
			for ( int i = 0 ; i < pars.Length ; i++ )
			{
				sb.Append( pars[i].ParameterType.Name );
				sb.Append( " " );
				sb.Append( pars[i].Name );
				if ( i != pars.Length - 1 )
					sb.Append( ", " );
			}
			sb.Append(" ): ");

			return sb.ToString();
		}
	}
}
