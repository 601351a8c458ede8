/*
 * Renders an exception and the chain of exceptions inside it as an indented XML fragment, and
 * writes that fragment as one error entry to a log4net logger, followed by a separate end marker
 * entry. TraceLog drives everything. It reconfigures log4net from the environment's config path
 * and writes the root element from the outer BaseException. It then writes a nested stack element
 * for each inner exception, using WriteCommonNode for BaseException details and
 * WriteInnerException for the rest of the chain. If building the XML throws, a smaller fragment
 * describing that failure is logged instead.
 */
using System;
using System.Collections.Generic;
using System.Text;

using log4net;
using log4net.Config;
using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Common;
using SOLDEVIA.Environment;
using System.Xml;
using System.IO;

namespace SOLDEVIA.Util
{
    public class LogCreater
    {
        /// <summary>
        /// Set at the start of each TraceLog call and shared by its try, catch and finally blocks.
        /// </summary>
        private ILog _log;
        /// <summary>
        /// Passed to the message text lookup in WriteCommonNode; the constructor replaces this
        /// default with its argument.
        /// </summary>
        private String _languageType = CommonConst.LANGUAGE_TYPE_ENGLISH;
        /// <summary>
        /// Name of the log4net logger that every entry goes to.
        /// </summary>
        private String LOG_MANAGER_NAME = "CommonLog";

        public LogCreater(String languageType)
        {
            _languageType = languageType;
        }
        public void TraceLog(BaseException baseEx)
        {
            try
            {
                _log = LogManager.GetLogger(LOG_MANAGER_NAME);
                // Reloads the log4net configuration file on every call, before anything is logged.
                XmlConfigurator.Configure(new FileInfo(EnvInfoManager.GetLogConfigPath()));
                MemoryStream outputStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                // UTF-8 without a byte order mark and without an XML declaration, so the logged
                // text is a bare fragment rather than a full document.
                settings.Encoding = new UTF8Encoding(false);
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;

                using (XmlWriter writer = XmlWriter.Create(outputStream, settings))
                {
                    // root sysLog
                    writer.WriteStartElement(CommonConst.LOG_XML_NODE_SYS_LOG);
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_DATE, baseEx.Date);
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_NAME_SPACE, baseEx.Source);
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_METHOD, baseEx.MethodName);
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_EXCEPTION_TYPE, baseEx.GetType().ToString());
                    WriteCommonNode(writer, baseEx);

                    // innerException
                    writer.WriteStartElement(CommonConst.LOG_XML_NODE_INNER_EXCEPTION);
                    // innerException.stack(n)
                    int iInnerCount = 1;
                    // Walks down only while the next inner exception is a BaseException, numbering
                    // each stack element from 1. When the loop stops, baseEx is the deepest
                    // BaseException reached.
                    while (baseEx.InnerException != null && baseEx.InnerException is BaseException)
                    {
                        baseEx = (BaseException)baseEx.InnerException;
                        writer.WriteStartElement(CommonConst.LOG_XML_NODE_STACK);
                        writer.WriteAttributeString(CommonConst.LOG_XML_NODE_POS, iInnerCount.ToString());
                        writer.WriteAttributeString(CommonConst.LOG_XML_NODE_DATE, baseEx.Date);
                        writer.WriteAttributeString(CommonConst.LOG_XML_NODE_METHOD, baseEx.MethodName);
                        writer.WriteAttributeString(CommonConst.LOG_XML_NODE_EXCEPTION_TYPE, baseEx.GetType().ToString());
                        // innerException.stack(n).messageId|messge|traceInfo|stackTrace
                        WriteCommonNode(writer, baseEx);
                        writer.WriteEndElement();
                        iInnerCount++;
                    }

                    // innerException.***Exception
                    if (baseEx.InnerException != null && baseEx.InnerException != null)
                    {
                        // Any inner exception left at this point is not a BaseException, so the
                        // rest of the chain is written with plain Message and StackTrace,
                        // numbering on from iInnerCount. For A(BaseException) > B(BaseException) >
                        // C > D, the root describes A, B gets pos 1, C pos 2 and D pos 3.
                        WriteInnerException(writer, baseEx, iInnerCount);
                    }
                    // Closes the innerException element first, then the root, matching the order
                    // they were opened.
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();
                }
                // The writer has been disposed by now, so all buffered output is in the stream;
                // ToArray still works on a closed MemoryStream.
                _log.Error(Encoding.UTF8.GetString(outputStream.ToArray()));

            }
            catch (Exception ex)
            {
                // Any failure above lands here, including one thrown while formatting trace
                // information. This branch logs a fallback fragment about that failure instead,
                // using the current time and TraceLog as the method name.
                MemoryStream outputStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(false);
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;

                using (XmlWriter writer = XmlWriter.Create(outputStream, settings))
                {
                    // root
                    writer.WriteStartElement(CommonConst.LOG_XML_NODE_SYS_LOG);
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_DATE, DateTime.Now.ToString());
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_NAME_SPACE, ex.Source);
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_METHOD, "TraceLog");
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_EXCEPTION_TYPE, ex.GetType().ToString());

                    // stack
                    writer.WriteStartElement(CommonConst.LOG_XML_NODE_STACK);
                    writer.WriteAttributeString(CommonConst.LOG_XML_NODE_EXCEPTION_TYPE, ex.GetType().ToString());
                    writer.WriteStartElement(CommonConst.LOG_XML_NODE_MESSAGE);
                    writer.WriteCData(ex.Message);
                    writer.WriteEndElement();
                    writer.WriteStartElement(CommonConst.LOG_XML_NODE_STACK_TRACE);
                    writer.WriteCData(ex.StackTrace);
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    // root
                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();

                }
                _log.Error(Encoding.UTF8.GetString(outputStream.ToArray()));
            }
            finally
            {
                // Runs after either branch, so each call ends with this separate entry after the
                // XML fragment.
                _log.Error(CommonConst.LOG_XML_NODE_END_ROOT);
            }
        }
        /// <summary>
        /// Writes messageId, the resolved message text, the trace information and the stack trace
        /// as child elements of whatever element is currently open.
        /// </summary>
        private void WriteCommonNode(XmlWriter writer, BaseException ex)
        {
            String msg = String.Empty;

            // messageId
            writer.WriteStartElement(CommonConst.LOG_XML_NODE_MESSAGE_ID);
            writer.WriteString(ex.MessageId);
            writer.WriteEndElement();

            // messageBody
            writer.WriteStartElement(CommonConst.LOG_XML_NODE_MESSAGE_BODY);
            try
            {
                // A failed lookup is swallowed, leaving the message body as an empty CDATA section
                // rather than aborting the log entry.
                msg = EnvInfoManager.GetMessageString(ex.MessageId, _languageType, ex.MessageParams);
            }
            catch (Exception)
            {
                //ignore;
            }
            writer.WriteCData(msg);
            writer.WriteEndElement();

            // traceInfo
            writer.WriteStartElement(CommonConst.LOG_XML_NODE_TRACE_INFORMATION);
            writer.WriteCData(ConvetTraceInformation(ex.TraceInfo));
            writer.WriteEndElement();

            // stackTrace
            writer.WriteStartElement(CommonConst.LOG_XML_NODE_STACK_TRACE);
            writer.WriteCData(ex.StackTrace);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Flattens the trace table into key, colon, value, semicolon runs in Hashtable enumeration
        /// order, which is not defined. A null table gives an empty string. A key that is not a
        /// String, or a null value, throws, and TraceLog's catch then handles it.
        /// </summary>
        private String ConvetTraceInformation(System.Collections.Hashtable trace)
        {
            if (trace == null)
            {
                return string.Empty;
            }

            StringBuilder strBuilder = new StringBuilder();
            foreach (String key in trace.Keys)
            {
                strBuilder.Append(key);
                strBuilder.Append(CommonConst.SPECIAL_CHAR_COLON);
                strBuilder.Append(trace[key].ToString());
                strBuilder.Append(CommonConst.SPECIAL_CHAR_SEMICOLON);
            }
            if (strBuilder.Length >= 2)
            {
                // Drops the final two characters of the joined text when at least two exist; an
                // empty table skips this and returns an empty string.
                strBuilder.Remove(strBuilder.Length - 2, 2);
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Writes one stack element per remaining inner exception, of any type, with pos counting
        /// up from the given start.
        /// </summary>
        private void WriteInnerException(XmlWriter writer, Exception ex, int pos)
        {
            while (ex.InnerException != null && ex.InnerException != null)
            {
                ex = ex.InnerException;
                writer.WriteStartElement(CommonConst.LOG_XML_NODE_STACK);
                writer.WriteAttributeString(CommonConst.LOG_XML_NODE_POS, pos.ToString());
                writer.WriteAttributeString(CommonConst.LOG_XML_NODE_EXCEPTION_TYPE, ex.GetType().ToString());

                writer.WriteStartElement(CommonConst.LOG_XML_NODE_MESSAGE);
                writer.WriteCData(ex.Message);
                writer.WriteEndElement();
                writer.WriteStartElement(CommonConst.LOG_XML_NODE_STACK_TRACE);
                writer.WriteCData(ex.StackTrace);
                writer.WriteEndElement();
                writer.WriteEndElement();
                pos++;
            }
        }
    }
}
