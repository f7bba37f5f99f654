/*
 * Resolves a product serial number and trial status for a set of candidate serial IDs by calling
 * into a helper assembly that is bound at run time through reflection. SNResolverV3 is a lazily
 * created singleton. Callers set the registry root, register serial IDs each with a sample serial
 * number, and then query trial state or store a new serial number. The nested SNv3 class
 * initialises once on first use: it reads a ProductType value under HKEY_LOCAL_MACHINE and,
 * depending on that value, loads SNv3Helper.dll from the application folder and caches its
 * methods. While _hacked stays true, every SNv3 member returns a fixed value instead of invoking
 * the helper.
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
    class SNResolverV3
    {
        /// <summary>
        /// Created on first access and reused afterwards. SNv3 reads _root through this instance,
        /// so SetRegistryRoot must be called on it before anything reaches SNv3.
        /// </summary>
        public static SNResolverV3 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SNResolverV3();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Both values are upper-cased. An ID that was seen before is ignored entirely, so its
        /// product-code mapping is never replaced. The sample serial number is used only to derive
        /// the product code that later lets SetSn find this ID; when no code comes back, the ID
        /// stays in _sids but SetSn can never target it.
        /// </summary>
        public void AddPossibleSerialID(string sid, string sampleSn)
        {
            sid = sid.ToUpper();
            sampleSn = sampleSn.ToUpper();
            if (!_sids.Contains(sid))
            {
                _sids.Add(sid);
                // This may be the first SNv3 call and so runs SNv3.Init, which throws
                // NotSupportedException when no registry root has been set.
                string code = SNv3.ExtractProductCode(sampleSn);
                if (string.IsNullOrEmpty(code))
                {
                    return;
                }
                // Dictionary.Add throws ArgumentException if a different serial ID already mapped
                // to the same product code.
                _codeKeySids.Add(code, sid);
            }
        }

        /// <summary>
        /// SNv3.Init reads this value only once, so changing the root after the first SNv3 call
        /// does not change the ProductType lookup.
        /// </summary>
        public void SetRegistryRoot(string root)
        {
            _root = root;
        }

        public bool IsSupportTrial
        {
            get
            {
                return SNv3.IsSupportTrial;
            }
        }

        /// <summary>
        /// Returns the first registered ID that the helper reports as not trial, or an empty
        /// string. Exceptions for one ID are swallowed so the scan continues. HashSet order is not
        /// defined, so when several IDs qualify, which one is returned is not fixed.
        /// </summary>
        public string GetFullSerialId()
        {
            string result = "";
            foreach (string sid in _sids)
            {
                bool isTrial = true;
                try
                {
                    isTrial = SNv3.IsTrial(sid);
                    if (!isTrial)
                    {
                        result = sid;
                        break;
                    }
                }
                catch 
                { 
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first non-null serial number for any registered ID, or an empty string when
        /// there are no IDs. Exceptions are not caught here. While _hacked is true, SNv3.GetSN
        /// gives "Error" for the first ID, and that string is returned.
        /// </summary>
        public string GetValidSn()
        {
            string sn;
            foreach (string sid in _sids)
            {
                sn = SNResolverV3.SNv3.GetSN(sid);
                if (null != sn)
                {
                    return sn;
                }
            }
            return "";
        }

        /// <summary>
        /// Computed once and cached in _isTrial. With trial support, the result is false when some
        /// ID is reported non-trial, and true when every ID is trial, throws, or none are
        /// registered. SetSn does not clear this cache.
        /// </summary>
        public bool IsTrialVersion
        {
            get
            {
                if (!_isTrial.HasValue)
                {
                    if (SNv3.IsSupportTrial)
                    {
                        _isTrial = true;
                        bool isTrial = true;
                        foreach (string sid in _sids)
                        {
                            isTrial = true;
                            try
                            {
                                isTrial = SNv3.IsTrial(sid);
                                if (!isTrial)
                                {
                                    break;
                                }
                            }
                            catch 
                            {
                            }
                        }
                        _isTrial = isTrial;
                    }
                    else
                    {
                        // Without trial support the product is treated as a full version.
                        _isTrial = false;
                    }
                }
                return _isTrial.Value;
            }
        }

        /// <summary>
        /// Requires at least five characters. The serial number is upper-cased, its product code is
        /// extracted by the helper, and the number is stored under the serial ID that
        /// AddPossibleSerialID mapped to that code. A code never seen in a sample yields false
        /// without calling SNv3.SetSN.
        /// </summary>
        public bool SetSn(string newSn)
        {
            if (string.IsNullOrEmpty(newSn) || newSn.Length < 5)
            {
                return false;
            }
            newSn = newSn.ToUpper();
            string code = SNv3.ExtractProductCode(newSn);
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }
            string sid = null;
            if (_codeKeySids.ContainsKey(code))
            {
                sid = _codeKeySids[code];
            }
            return (null != sid) && SNv3.SetSN(sid, newSn);
        }

        /// <summary>
        /// Registered serial IDs, upper-cased, without duplicates.
        /// </summary>
        private HashSet<string> _sids = new HashSet<string>();
        /// <summary>
        /// Product code taken from a sample serial number, mapped to the serial ID it was
        /// registered with.
        /// </summary>
        private Dictionary<string, string> _codeKeySids = new Dictionary<string, string>();
        /// <summary>
        /// Cache for IsTrialVersion; it stays null until first computed.
        /// </summary>
        private bool? _isTrial = null;

        #region class SNv3
        /// <summary>
        /// Every member calls Init first, so the first call of any member performs the one-time
        /// registry read and helper binding.
        /// </summary>
        private class SNv3
        {
            /// <summary>
            /// When ProductType is absent, nothing is loaded and _hacked stays true. When it is 1
            /// and the helper file exists, the helper is reflected. When it is 0 and the file is
            /// absent, _hacked is cleared without loading anything. The root check throws before
            /// _inited is set, so Init runs again once a root exists.
            /// </summary>
            private static void Init()
            {
                if (_inited)
                {
                    return;
                }
                int productType = 1;
                bool valueExist = false;

                if (string.IsNullOrEmpty(SNResolverV3.Instance._root))
                {
                    throw new NotSupportedException("must call SNResolver.SetRegistryRoot before calling any function in SNv3");
                }
                using (RegistryKey artwork1 = Registry.LocalMachine.OpenSubKey(SNResolverV3.Instance._root))
                {
                    if (null != artwork1)
                    {
                        using (RegistryKey Developer = artwork1.OpenSubKey("Developer"))
                        {
                            if (null != Developer && null != Developer.GetValue("ProductType"))
                            {
                                valueExist = true;
                                // The unboxing cast needs the value stored as a DWORD; any other
                                // registry type throws InvalidCastException before _inited is set.
                                productType = (int)Developer.GetValue("ProductType");//0:external	 1:internal
                            }
                        }
                    }
                }

                // BaseDirectory normally ends with a separator, so plain concatenation names a
                // file in the application folder.
                string path = AppDomain.CurrentDomain.BaseDirectory;
                path += "SNv3Helper.dll";
                if (valueExist)
                {
                    if (1 == productType)
                    {
                        if (File.Exists(path))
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
            /// The helper's methods are bound only when its version string matches exactly, and
            /// then only from classes whose full name ends in ".SNv3". Finding GetSn is what clears
            /// _hacked. Any exception is swallowed, leaving whatever had been bound so far.
            /// </summary>
            private static void ReflectAssembly(string path)
            {
                try
                {
                    _trialModule = Assembly.LoadFile(path);
                    if ("1.0.4178.21711" == _trialModule.GetName().Version.ToString())
                    {
                        foreach (Type type in _trialModule.GetTypes())
                        {
                            if (type.IsClass && type.FullName.EndsWith(".SNv3"))
                            {
                                MethodInfo[] methods = type.GetMethods();
                                foreach (MethodInfo method in methods)
                                {
                                    string name = method.Name;
                                    if (name == "GetSn")
                                    {
                                        _hacked = false;
                                        Method_GetSn = method;
                                    }
                                    else if (name == "SetSn")
                                    {
                                        Method_SetSn = method;
                                    }
                                    else if (name == "ExtractProductCode")
                                    {
                                        Method_ExtractProductCode = method;
                                    }
                                    else if (name == "Validate")
                                    {
                                        Method_Validate = method;
                                    }
                                    else if (name == "IsTrial")
                                    {
                                        Method_IsTrial = method;
                                    }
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
            /// Also true when an assembly was loaded but its version did not match and no methods
            /// were bound.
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
            /// Returns "Error" while _hacked is set or no helper is loaded. Otherwise it returns
            /// the helper's result, which may be null; GetValidSn then moves on to the next ID.
            /// </summary>
            public static string GetSN(string serialId)
            {
                Init();
                if (_hacked || !IsSupportTrial)
                {
                    return "Error";
                }
                string sn = Method_GetSn.Invoke(null, new object[] { serialId }) as string;
                return sn;
            }

            internal static bool SetSN(string serialId, string sn)
            {
                Init();
                if (_hacked)
                {
                    return false;
                }
                bool returnValue = (bool)Method_SetSn.Invoke(null, new object[] { serialId, sn });
                return returnValue;
            }

            /// <summary>
            /// Null is treated by callers as "no product code" and is returned both while _hacked
            /// is set and when the helper has no ExtractProductCode.
            /// </summary>
            internal static string ExtractProductCode(string sn)
            {
                Init();
                if (_hacked)
                {
                    return null;
                }
                if(null == Method_ExtractProductCode)
                {
                    return null;
                }
                string code = Method_ExtractProductCode.Invoke(null, new object[] { sn }) as string;
                return code;
            }

            internal static bool Validate(string serialId, string sn)
            {
                Init();
                if (_hacked)
                {
                    return false;
                }
                return (bool)(Method_Validate.Invoke(null, new object[] { serialId, sn }));
            }

            /// <summary>
            /// Reports trial while _hacked is set. The unboxing cast throws if the helper returns a
            /// non-bool; GetFullSerialId and IsTrialVersion catch that.
            /// </summary>
            internal static bool IsTrial(string serialId)
            {
                Init();
                if (_hacked)
                {
                    return true;
                }
                return (bool)Method_IsTrial.Invoke(null, new object[] { serialId });
            }


            /// <summary>
            /// Starts true and is cleared only when the helper exposes GetSn, or when ProductType
            /// is 0 and the helper file is absent.
            /// </summary>
            private static bool _hacked = true;
            private static bool _inited = false;
            private static Assembly _trialModule = null;
            private static MethodInfo Method_GetSn = null;
            private static MethodInfo Method_SetSn = null;
            private static MethodInfo Method_ExtractProductCode = null;
            private static MethodInfo Method_Validate = null;
            private static MethodInfo Method_IsTrial = null;
        }
        #endregion
        #region singleton
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE, read by SNv3.Init.
        /// </summary>
        private string _root;

        private static SNResolverV3 _instance = null;
        #endregion
    }
}
