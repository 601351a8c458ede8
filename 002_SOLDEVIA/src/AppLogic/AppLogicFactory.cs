/*
 * Builds application-logic objects by reflection. GetInstance loads an assembly by name, creates
 * the named type from it as IAppLogic, and gives that object the database connector from
 * EnvInfoManager before returning it. A failure in either stage is rethrown as AppLogicException.
 * That exception carries the current method name, the original exception as its inner exception
 * and, where relevant, the assembly name or class path in its trace info.
 */
using System;
using System.Reflection;
using System.Collections;

using System.IO;

using SOLDEVIA.QUANOBEXException;
using SOLDEVIA.Dto;
using SOLDEVIA.Common;
using SOLDEVIA.Environment;

namespace SOLDEVIA.AppLogic
{
    public class AppLogicFactory
    {
        /// <summary>
        /// Keys under which the failing input is recorded in the exception's trace info.
        /// </summary>
        private const String STRING_ASM_NAME = "asmName";
        private const String STRING_CLASS_PATH = "classPath";
        /// <summary>
        /// Private, so the class is used only through its static method.
        /// </summary>
        private AppLogicFactory()
        {
        }

        public static IAppLogic GetInstance(String asmName, String classPath)
        {
            Assembly asm;

            try
            {
                asm = Assembly.Load(asmName);
            }
            catch (Exception ex)
            {
                // Every load failure is rethrown with the same message ID and the assembly name in
                // the trace info, whatever its type; the type checks below only choose the branch.
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add(STRING_ASM_NAME, asmName);

                if (ex.GetType() == typeof(ArgumentNullException))
                {
                    throw new AppLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST, null, traceInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                }
                if (ex.GetType() == typeof(FileNotFoundException))
                {
                    throw new AppLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST, null, traceInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                }
                if (ex.GetType() == typeof(FileLoadException))
                {
                    throw new AppLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST, null, traceInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                }
                if (ex.GetType() == typeof(BadImageFormatException))
                {
                    throw new AppLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST, null, traceInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                }
                throw new AppLogicException(CommonConst.ERR_MSG_REQUISITE_PARA_NOT_EXIST, null, traceInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }

            IAppLogic object1;
            try
            {
                // CreateInstance returns null when the type is not in the assembly. That case then
                // fails on the next call with a NullReferenceException, and a failed cast to
                // IAppLogic also fails here; both land in the general catch with the class path
                // recorded.
                object1 = (IAppLogic)asm.CreateInstance(classPath);
                // The connector is attached before the object is returned, so callers receive an
                // object ready for database work.
                object1.SetDbConnection(EnvInfoManager.GetDbConnector());
            }
            catch (SOLDEVIA.QUANOBEXException.EnvironmentException ex)
            {
                // A failed connector lookup is wrapped without trace info, because the class path
                // is not what went wrong.
                throw new AppLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR, null, null, MethodBase.GetCurrentMethod().Name, ex);
            }
            catch (System.ArgumentException ex)
            {
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add(STRING_CLASS_PATH, classPath);;

                throw new AppLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR, null, traceInfo, MethodBase.GetCurrentMethod().Name, ex);
            }
            catch (System.MissingMethodException ex)
            {
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add(STRING_CLASS_PATH, classPath);

                throw new AppLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR, null, traceInfo, MethodBase.GetCurrentMethod().Name, ex);
            }
            catch (System.Exception ex)
            {
                Hashtable traceInfo = new Hashtable();
                traceInfo.Add(STRING_CLASS_PATH, classPath);

                throw new AppLogicException(CommonConst.ERR_MSG_CREATE_INSTANCE_ERROR, null, traceInfo, MethodBase.GetCurrentMethod().Name, ex);
            }

            return object1;
        }



    }
}
