/*
 * Resolves a serial number and trial status for registered serial IDs through SNv4Helper.dll,
 * which is bound at run time by reflection. SNResolverV4 is a lazily created singleton. Callers
 * set the registry root, register candidate serial IDs and a fallback trial serial number, and
 * then call VerifyAndSetTrial or query trial state. The nested SNv4 class reads ProductType from
 * HKEY_LOCAL_MACHINE once and loads the helper when allowed. It exchanges values with the helper
 * through parameter objects whose fields are set and read by name, and it passes the registry root
 * to the helper as the product ID on every call. IsTrialVersion caches its answer until SetSn
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic;

namespace AlreVio
{
    class SNResolverV4
    {
        /// <summary>
        /// Created on first access. SNv4.Init reads _root through this instance, so SetRegistryRoot
        /// must come first.
        /// </summary>
        public static SNResolverV4 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SNResolverV4();
                }
                return _instance;
            }
        }

        /// <summary>
        /// IDs are stored as given, not upper-cased; duplicates are ignored.
        /// </summary>
        public void AddPossibleSerialID(string sid)
        {
            if (!_sids.Contains(sid))
            {
                _sids.Add(sid);
            }
        }

        public void SetRegistryRoot(string root)
        {
            _root = root;
        }

        /// <summary>
        /// Only stores the values; nothing is written until VerifyAndSetTrial finds no registered
        /// ID with a serial number.
        /// </summary>
        public void InitTrialSnAndSerialId(string sn, string sid)
        {
            _trialSn = sn;
            _trialSerialId = sid;
        }

        /// <summary>
        /// Tries each registered ID until the helper returns a serial number, and that call's trial
        /// flag becomes the result. If no ID succeeds, the fallback trial serial number is written
        /// under the trial serial ID and read back, and the flag from that read is used. If the
        /// read also fails, GetSN sets the flag to true, so the result is true.
        /// </summary>
        public bool VerifyAndSetTrial()
        {
            bool hasValidSn = false;
            bool isTrial = true;
            foreach (string sid in _sids)
            {
                string sn = "";
                isTrial = true;
                hasValidSn = SNv4.GetSN(sid, _root, ref sn, ref isTrial);
                if (hasValidSn)
                {
                    break;
                }
            }

            if (!hasValidSn)
            {
                string oldSn = "";
                SNv4.SetSN(_trialSerialId, _root, _trialSn);
                SNv4.GetSN(_trialSerialId, _root, ref oldSn, ref isTrial);
            }
            // Replaces any cached IsTrialVersion value, so later reads return this result without
            // calling the helper.
            _isTrial = isTrial;
            return isTrial;
        }

        public bool IsSupportTrial
        {
            get
            {
                return SNv4.IsSupportTrial;
            }
        }

        /// <summary>
        /// Returns the first ID for which the helper succeeds and reports not trial, else an empty
        /// string. While _hacked is set, every GetSN call fails, so the result is empty. Exceptions
        /// from the helper are not caught.
        /// </summary>
        public string GetFullSerialId()
        {
            string result = "";
            foreach (string sid in _sids)
            {
                string sn = "";
                bool isTrial = true;
                bool returnValue = SNv4.GetSN(sid, _root, ref sn, ref isTrial);
                if (returnValue && !isTrial)
                {
                    result = sid;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// When _hacked was cleared but no helper is loaded, GetSN succeeds with "Error", so the
        /// first ID's "Error" is returned.
        /// </summary>
        public string GetValidSn()
        {
            string result = "";
            foreach (string sid in _sids)
            {
                string sn = "";
                bool isTrial = true;
                bool returnValue = SNv4.GetSN(sid, _root, ref sn, ref isTrial);
                if (returnValue)
                {
                    result = sn;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Cached like VerifyAndSetTrial's result. A failed GetSN leaves isTrial true, so the value
        /// is the first successful call's flag, or true when none succeed or no IDs are registered.
        /// </summary>
        public bool IsTrialVersion
        {
            get
            {
                if (!_isTrial.HasValue)
                {
                    if (SNv4.IsSupportTrial)
                    {
                        _isTrial = true;
                        bool isTrial = true;
                        foreach (string sid in _sids)
                        {
                            string sn = "";
                            isTrial = true;
                            bool returnValue = SNv4.GetSN(sid, _root, ref sn, ref isTrial);
                            if (returnValue)
                            {//OK
                                break;
                            }
                        }
                        _isTrial = isTrial;
                    }
                    else
                    {
                        _isTrial = false;
                    }
                }
                return _isTrial.Value;
            }
        }

        /// <summary>
        /// Writes the new serial number under each ID in turn and stops at the first the helper
        /// accepts. Clearing _isTrial makes the next IsTrialVersion read ask the helper again.
        /// There is no case or length check here.
        /// </summary>
        public bool SetSn(string newSn)
        {
            foreach (string sid in _sids)
            {
                bool returnValue = SNv4.SetSN(sid, _root, newSn);
                if (returnValue)
                {
                    _isTrial = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Registered serial IDs, kept as passed in.
        /// </summary>
        private HashSet<string> _sids = new HashSet<string>();
        /// <summary>
        /// Cache for IsTrialVersion; it stays null until first computed or after a successful
        /// SetSn.
        /// </summary>
        private bool? _isTrial = null;

        #region class SNv4
        /// <summary>
        /// Every member calls Init first; Init performs the registry read and helper binding once.
        /// </summary>
        private class SNv4
        {
            /// <summary>
            /// Same rules as the V3 initialisation: ProductType 1 with the file present loads the
            /// helper, and ProductType 0 with the file absent clears _hacked. The root check throws
            /// before _inited is set, so a later call after SetRegistryRoot retries.
            /// </summary>
            private static void Init()
            {
                if (_inited)
                {
                    return;
                }
                int productType = 1;
                bool valueExist = false;

                if (string.IsNullOrEmpty(SNResolverV4.Instance._root))
                {
                    throw new NotSupportedException("must call SNResolverV4.SetRegistryRoot before calling any function in SNv4");
                }
                using (RegistryKey artwork1 = Registry.LocalMachine.OpenSubKey(SNResolverV4.Instance._root))
                {
                    if (null != artwork1)
                    {
                        using (RegistryKey Developer = artwork1.OpenSubKey("Developer"))
                        {
                            if (null != Developer && null != Developer.GetValue("ProductType"))
                            {
                                valueExist = true;
                                // The unboxing cast requires a DWORD value; other registry types
                                // throw InvalidCastException.
                                productType = (int)Developer.GetValue("ProductType");//0:external	 1:internal
                            }
                        }
                    }
                }

                string path = AppDomain.CurrentDomain.BaseDirectory;
                path += "SNv4Helper.dll";
                if (valueExist)
                {
                    if (1 == productType)
                    {
                        if ((null == _trialModule) && File.Exists(path))
                        {
                            ReflectAssembly(path);
                        }
                    }
                    else if (0 == productType)
                    {
                        if (!File.Exists(path))
                        {
                            _hacked = false;
                        }
                    }
                }
                _inited = true;
            }

            /// <summary>
            /// Binds only when the version string matches exactly. In classes ending
            /// ".SNv4_Reflect" it looks for HelloWorld, SetSN and GetSN, and it also records the
            /// types ending ".SNGetParam" and ".SNSetParam". Exceptions are swallowed, so a failure
            /// leaves only what was bound before it.
            /// </summary>
            private static void ReflectAssembly(string path)
            {
                try
                {
                    _trialModule = Assembly.LoadFile(path);
                    if ("1.0.4155.33826" == _trialModule.GetName().Version.ToString())
                    {
                        foreach (Type type in _trialModule.GetTypes())
                        {
                            if (type.IsClass)
                            {
                                if (type.FullName.EndsWith(".SNv4_Reflect"))
                                {
                                    MethodInfo[] methods = type.GetMethods();
                                    foreach (MethodInfo method in methods)
                                    {
                                        string name = method.Name;
                                        if (name == "HelloWorld")
                                        {
                                            // _hacked becomes false only when HelloWorld returns
                                            // true. Invoking with a null target and no arguments
                                            // requires a static parameterless method; otherwise
                                            // the exception ends the scan.
                                            _hacked = !(bool)method.Invoke(null, null);
                                        }
                                        if (name == "SetSN")
                                        {
                                            SetSnMethod = method;
                                        }
                                        if (name == "GetSN")
                                        {
                                            GetSnMethod = method;
                                        }
                                    }
                                }
                                if (type.FullName.EndsWith(".SNGetParam"))
                                {
                                    GetParam = type;
                                }
                                if (type.FullName.EndsWith(".SNSetParam"))
                                {
                                    SetParam = type;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {


                }
            }

            /// <summary>
            /// Also true when the assembly loaded but its version did not match.
            /// </summary>
            public static bool IsSupportTrial
            {
                get
                {
                    Init();
                    if (_hacked)
                    {
                        return true;
                    }
                    return (null != _trialModule);
                }
            }

            /// <summary>
            /// Has three outcomes. While _hacked is set, it returns false with "Error" and trial
            /// true. With _hacked cleared but no helper loaded, it returns true with "Error" and
            /// not trial. Otherwise the helper is called, and on success serialNumber and isTrial
            /// are read back; on failure sn becomes empty and isTrial true.
            /// </summary>
            public static bool GetSN(string serialId, string registryRoot, ref string sn, ref bool isTrial)
            {
                Init();
                if (_hacked)
                {
                    sn = "Error";
                    isTrial = true;
                    return false;
                }
                if (!IsSupportTrial)
                {
                    sn = "Error";
                    isTrial = false;
                    return true;
                }
                bool returnValue = true;
                // Needs a parameterless constructor on the parameter type. The incoming sn and
                // isTrial are passed in as the fields' starting values.
                object param = Activator.CreateInstance(GetParam);
                GetParam.InvokeMember("serialID", BindingFlags.SetField, null, param, new object[] { serialId });
                GetParam.InvokeMember("productID", BindingFlags.SetField, null, param, new object[] { registryRoot });
                GetParam.InvokeMember("serialNumber", BindingFlags.SetField, null, param, new object[] { sn });
                GetParam.InvokeMember("isTrial", BindingFlags.SetField, null, param, new object[] { isTrial });
                returnValue = (bool)GetSnMethod.Invoke(null, new object[] { param });
                if (returnValue)
                {
                    sn = (string)GetParam.InvokeMember("serialNumber", BindingFlags.GetField, null, param, null);
                    isTrial = (bool)GetParam.InvokeMember("isTrial", BindingFlags.GetField, null, param, null);
                }
                else
                {
                    sn = "";
                    isTrial = true;
                }
                return returnValue;
            }

            /// <summary>
            /// Returns false without writing while _hacked is set; otherwise the result is the
            /// helper's own answer.
            /// </summary>
            internal static bool SetSN(string serialId, string registryRoot, string sn)
            {
                Init();
                if (_hacked)
                {
                    return false;
                }
                object param = Activator.CreateInstance(SetParam);
                SetParam.InvokeMember("serialID", BindingFlags.SetField, null, param, new object[] { serialId });
                SetParam.InvokeMember("productID", BindingFlags.SetField, null, param, new object[] { registryRoot });
                SetParam.InvokeMember("serialNumber", BindingFlags.SetField, null, param, new object[] { sn });
                bool returnValue = (bool)SetSnMethod.Invoke(null, new object[] { param });
                return returnValue;
            }

            private static Assembly _trialModule = null;
            /// <summary>
            /// Starts true and is cleared only by HelloWorld returning true, or by ProductType 0
            /// with no helper file present.
            /// </summary>
            private static bool _hacked = true;
            private static bool _inited = false;
            private static MethodInfo GetSnMethod = null;
            private static MethodInfo SetSnMethod = null;
            /// <summary>
            /// Parameter types whose public fields carry the GetSN and SetSN arguments by name.
            /// </summary>
            private static Type GetParam = null;
            private static Type SetParam = null;
        }
        #endregion
        #region singleton
        private string _root;
        /// <summary>
        /// Fallback serial number and ID used by VerifyAndSetTrial.
        /// </summary>
        private string _trialSn;
        private string _trialSerialId;

        private static SNResolverV4 _instance = null;
        #endregion
    }
}
