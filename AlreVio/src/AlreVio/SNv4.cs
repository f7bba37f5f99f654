/*
 * Reads the product's serial number and trial flag through a helper assembly bound by reflection.
 * Init checks the Developer subkey under ConfigRoot in HKEY_LOCAL_MACHINE. For ProductType 1 it
 * loads SNv4Helper.dll from the application folder, requires one exact assembly version, and picks
 * up the SetSN, GetSN and HelloWorld methods and the two parameter types by name suffix. _hacked
 * starts true and is cleared only when HelloWorld returns true, or when ProductType is 0 and the
 * helper file is absent. GetSN caches its first answer, and SetSN clears that cache and reads
 * again.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
    internal class SNv4
    {
        private static System.Reflection.Assembly _trialModule = null;
        /// <summary>
        /// While this is true, GetSN reports a trial with serial "Error" and SetSN does nothing. It
        /// stays true when ProductType is missing, when the helper cannot be loaded or has another
        /// version, or when HelloWorld returns false.
        /// </summary>
        private static bool _hacked = true;

        private static bool _inited = false;
        private static void Init()
        {
            if (_inited)
            {
                return;
            }
            // Used only when the registry value exists. With no value, nothing below runs and
            // _hacked keeps its starting true.
            int productType = 1;
            bool hasValue = false;
            using (RegistryKey machineKey = Registry.LocalMachine.OpenSubKey(Telranix.PrintArtist.InterOp.ConfigReader.ConfigRoot))
            {
                if (machineKey != null)
                {
                    using (RegistryKey devKey = machineKey.OpenSubKey("Developer"))
                    {
                        if (devKey != null)
                        {
                            if (devKey.GetValue("ProductType") != null)
                            {
                                hasValue = true;
                                productType = (int)devKey.GetValue("ProductType");
                            }
                        }
                    }
                }
            }

            string trialModulePath = AppDomain.CurrentDomain.BaseDirectory;
            trialModulePath += "SNv4Helper.dll";

            if (hasValue)
            {
                if (1 == productType)
                {
                    if (_trialModule == null)
                    {
                        if (File.Exists(trialModulePath))
                        {
                            try
                            {
                                _trialModule = System.Reflection.Assembly.LoadFile(trialModulePath);
                                // Only this exact version string is accepted. Any other version
                                // leaves _trialModule set but binds no methods, so IsSupportTrial
                                // reports true while _hacked stays true.
                                if (_trialModule.GetName().Version.ToString() == "1.0.4155.33826")
                                {
                                    System.Reflection.MethodInfo[] allMethodInfo;
                                    string name = "";
                                    Type[] types = _trialModule.GetTypes();
                                    foreach (Type type in types)
                                    {
                                        if (type.IsClass)
                                        {
                                            if (type.FullName.EndsWith(".SNv4_Reflect"))
                                            {
                                                allMethodInfo = type.GetMethods();
                                                foreach (System.Reflection.MethodInfo info in allMethodInfo)
                                                {
                                                    name = info.Name;
                                                    if (name == "HelloWorld")
                                                    {
                                                        // HelloWorld is invoked with no target and no
                                                        // arguments. Its boolean result, inverted, becomes
                                                        // _hacked.
                                                        _hacked = !(bool)info.Invoke(null, null);
                                                    }
                                                    if (name == "SetSN")
                                                    {
                                                        SetSnMethod = info;
                                                    }
                                                    if (name == "GetSN")
                                                    {
                                                        GetSnMethod = info;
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
                            catch (Exception)
                            { 
                            }
                        }
                    }
                }
                else if (0 == productType)
                {
                    // For ProductType 0 the helper must be absent. If the file exists, _hacked
                    // stays true and the install is reported as a trial.
                    if (!File.Exists(trialModulePath))
                    {
                        _hacked = false;
                    }
                }
            }
        }

        private static System.Reflection.MethodInfo GetSnMethod = null;
        private static System.Reflection.MethodInfo SetSnMethod = null;
        private static Type GetParam = null;
        private static Type SetParam = null;

        /// <summary>
        /// Returns false only when _hacked is false and no helper was loaded. Init reaches that
        /// state only through the ProductType 0 branch, and GetSN then reports a full version.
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
                if (_trialModule == null)
                {
                    return false;
                }
                return true;
            }
        }

        private static bool? _isTrialCache = null;
        private static string _trialSnCache = null;

        /// <summary>
        /// Returns false, with isTrial true, when _hacked is set. Returns true, with isTrial false,
        /// when trial support is absent. Otherwise the first call fills a GetParam instance field
        /// by field, passes it to the helper's GetSN, and caches the serialNumber and isTrial it
        /// reads back. Later calls return the cached pair, whatever serialId and registryRoot they
        /// pass.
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

            bool bRet = true;

            if (_isTrialCache == null)
            {
                object getValue = System.Activator.CreateInstance(GetParam);
                GetParam.InvokeMember("serialID", System.Reflection.BindingFlags.SetField, null, getValue, new object[] { serialId });
                GetParam.InvokeMember("productID", System.Reflection.BindingFlags.SetField, null, getValue, new object[] { registryRoot });
                // The incoming sn and isTrial are copied into the parameter object as starting
                // values.
                GetParam.InvokeMember("serialNumber", System.Reflection.BindingFlags.SetField, null, getValue, new object[] { sn });
                GetParam.InvokeMember("isTrial", System.Reflection.BindingFlags.SetField, null, getValue, new object[] { isTrial });
                bRet = (bool)GetSnMethod.Invoke(null, new object[] { getValue });
                if (bRet)
                {
                    _trialSnCache = ((string)GetParam.InvokeMember("serialNumber", System.Reflection.BindingFlags.GetField, null, getValue, null));
                    _isTrialCache = ((bool)GetParam.InvokeMember("isTrial", System.Reflection.BindingFlags.GetField, null, getValue, null));
                }

                else
                {
                    // A failed helper call is cached as a trial with an empty serial, so the
                    // helper is not asked again until SetSN clears the cache.
                    _trialSnCache = "";
                    _isTrialCache = true;
                }
            }


            sn = _trialSnCache;
            isTrial = _isTrialCache.Value;

            return bRet;
        }

        /// <summary>
        /// Fills a SetParam instance and passes it to the helper's SetSN, whose result is not used.
        /// Clearing _isTrialCache then makes GetSN query the helper again, and GetSN's success
        /// becomes the return value.
        /// </summary>
        internal static bool SetSN(string serialId, string registryRoot, string sn)
        {
            Init();

            if (_hacked)
            {
                return false;
            }

            object setValue = System.Activator.CreateInstance(SetParam);
            SetParam.InvokeMember("serialID", System.Reflection.BindingFlags.SetField, null, setValue, new object[] { serialId });
            SetParam.InvokeMember("productID", System.Reflection.BindingFlags.SetField, null, setValue, new object[] { registryRoot });
            SetParam.InvokeMember("serialNumber", System.Reflection.BindingFlags.SetField, null, setValue, new object[] { sn });
            SetSnMethod.Invoke(null, new object[] { setValue });

            _isTrialCache = null;

            bool isTrial = true;
            return GetSN(serialId, registryRoot, ref sn, ref isTrial);
        }
    }
}
