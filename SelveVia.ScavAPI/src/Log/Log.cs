using System;
using System.Diagnostics;
using SelveVia.ScavAPI.MMF;

namespace SelveVia.ScavAPI.Log
{
	/// <summary>
	/// Receives the log traffic of the API and of the plug-ins (the host's logger).
	/// </summary>
	public interface ILogMessageEvent
	{
		void LogMessage(string sMessage);
		void LogException(Exception exception);
	}

	/// <summary>
	/// A host's logger that takes whole log messages.
	/// </summary>
	public interface ILogMessageEventEx : ILogMessageEvent
	{
		void ProcessLogMessage(LogMessage message);
	}

	/// <summary>
	/// One log entry: a text or an exception, with its category and event type.
	/// </summary>
	public class LogMessage
	{
		private string m_sMessage = null;
		private Exception m_Exception = null;
		private string m_sCategory = "";
		private TraceEventType m_EventType = TraceEventType.Information;

		public LogMessage(string sMessage)
		{
			m_sMessage = sMessage;
		}

		public LogMessage(Exception exception)
		{
			m_Exception = exception;
			m_EventType = TraceEventType.Error;
		}

		public string Message
		{
			get { return m_sMessage; }
		}

		public Exception Exception
		{
			get { return m_Exception; }
		}

		public string Category
		{
			get { return m_sCategory; }
			set { m_sCategory = value; }
		}

		public TraceEventType EventType
		{
			get { return m_EventType; }
			set { m_EventType = value; }
		}

		public override string ToString()
		{
			string sText = m_sMessage != null ? m_sMessage : (m_Exception != null ? m_Exception.Message : "");
			return (m_sCategory != null && m_sCategory != "" ? m_sCategory + ": " : "") + m_EventType + ": " + sText;
		}
	}

	/// <summary>
	/// Base of the PluginLog class each plug-in assembly declares.
	/// </summary>
	public class PluginLogBase
	{
		public PluginLogBase()
		{
		}
	}

	public class Log
	{
		/// <summary>
		/// Hands what the API and the plug-ins log on to the host's logger (PluginsCollection.This.Logger).
		/// </summary>
		public static class FMLog
		{
			public static void WriteLogException(Exception exception)
			{
				WriteLogMessage(new LogMessage(exception));
			}

			public static void WriteLogMessage(string sMessage)
			{
				WriteLogMessage(new LogMessage(sMessage));
			}

			public static void WriteLogMessage(LogMessage message)
			{
				ILogMessageEvent logger = PluginsCollection.This.Logger;
				if (logger is ILogMessageEventEx)
					(logger as ILogMessageEventEx).ProcessLogMessage(message);
				else if (logger != null && message.Exception != null)
					logger.LogException(message.Exception);
				else if (logger != null)
					logger.LogMessage(message.ToString());
			}
		}
	}
}
