namespace StandardPeckerWordAddIn
{
    using Microsoft.Office.Tools;
    using Microsoft.Office.Tools.Word;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Permissions;
    using Common = Lorrazo.StandardPecker.Common;
    using DataServices = Lorrazo.StandardPecker.DataServices;

    [StartupObject(0), PermissionSet(SecurityAction.Demand, Name="FullTrust")]
    public sealed class ThisAddIn : AddInBase
    {
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        public ThisAddIn(ApplicationFactory factory, IServiceProvider serviceProvider) : base(factory, serviceProvider, StringTable.Get(-47471057 ^ -47480021), StringTable.Get(1952332261 ^ 1952324855))
        {
            Globals.Factory = factory;
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        internal Microsoft.Office.Interop.Word.Application Application;
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private object missing = Type.Missing;

        public static void CreateDataBase(bool isnew = false)
        {
            try
            {
                if (File.Exists(DataServices.DataProvider.DB_FilePath))
                {
                    if (!isnew)
                    {
                        return;
                    }
                    File.Delete(DataServices.DataProvider.DB_FilePath);
                }
                SQLiteConnection.CreateFile(DataServices.DataProvider.DB_FilePath);
            }
            catch (Exception exception)
            {
                Serilog.Log.Logger.Error(StringTable.Get(1789058390 ^ 1789065588) + exception.Message);
            }
        }

#region vsto
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        internal Microsoft.Office.Tools.SmartTagCollection SmartTags;

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        private void InitializeStartupEventHandling()
        {
            this.Startup += new EventHandler(this.ThisAddIn_Startup);
            this.Shutdown += new EventHandler(this.ThisAddIn_Shutdown);
        }

        [DebuggerNonUserCode, GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            base.Initialize();
            Application = this.GetHostItem<Microsoft.Office.Interop.Word.Application>(typeof(Microsoft.Office.Interop.Word.Application), StringTable.Get(-926719097 ^ -926726481));
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Advanced)]
        private void StartCaching(string controlName)
        {
            base.DataHost.StartCaching(this, controlName);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Advanced)]
        private void StopCaching(string controlName)
        {
            base.DataHost.StopCaching(this, controlName);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerNonUserCode]
        private bool IsCached(string controlName)
        {
            return base.DataHost.IsCached(this, controlName);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Advanced)]
        private bool NeedsFill(string controlName)
        {
            return base.DataHost.NeedsFill(this, controlName);
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        protected override void OnShutdown()
        {
            ((IDisposable)this.SmartTags).Dispose();
            ((IDisposable)this.CustomTaskPanes).Dispose();
            base.OnShutdown();
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        protected override void FinishInitialization()
        {
            this.InitializeStartupEventHandling();
            this.OnStartup();
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
            this.SmartTags.BeginInit();
        }

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private void EndInitialization()
        {
            this.SmartTags.EndInit();
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private void InitializeControls()
        {
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, StringTable.Get(-2090897595 ^ -2090907129), StringTable.Get(~686440204 ^ -686430799), this);
            this.SmartTags = Globals.Factory.CreateSmartTagCollection(null, null, StringTable.Get(680769676 ^ 680762856), StringTable.Get(~-1288987777 ^ 1288978916), this);
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        private void InitializeComponents()
        {
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        private void InitializeData()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0"), DebuggerNonUserCode]
        private void InitializeCachedData()
        {
            if (this.DataHost != null)
            {
                if (this.DataHost.IsCacheInitialized)
                {
                    this.DataHost.FillCachedData(this);
                }
            }
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                Common.LorrazoGlobal.AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.Get(~943719734 ^ -943726849));
                string clientType = Varaint.GetWindowsHwnd()?.IndexOf(StringTable.Get(~-1180833395 ^ 1180841912)) > -1 ? StringTable.Get(474476731 ^ 474468721) : StringTable.Get(unchecked (1089996086 - 902928966) ^ 187059856);
                var ver = this.Application.Version;
                Common.LorrazoGlobal.LogInit(StringTable.Get(-173128185 >> 4 ^ -10829808) + clientType);
                CreateDataBase();
                try
                {
                    Varaint.ClientId = Common.HardwareInfo.GetClientId();
                    Common.LorrazoGlobal.AppCurrentPath = Common.AppRegistor.RegRead(StringTable.Get(-757093479 ^ -757100571));
                    if (Common.LorrazoGlobal.AppCurrentPath.IsNullOrWhiteSpace())
                        Common.LorrazoGlobal.AppCurrentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.Get(-1605094370 ^ -1605091908));
                }
                catch (Exception exception)
                {
                    Serilog.Log.Error(StringTable.Get(-1341768273 ^ -1341777613) + exception.Message);
                }
                new DirectoryInfo(Common.LorrazoGlobal.AppCurrentPath);
                try
                {
                    string log = clientType;
                    if (!ver.IsNullOrWhiteSpace())
                        log += StringTable.Get(unchecked(-761835946 + -1407363411) ^ 2125758889) + ver.Replace(StringTable.Get(-7417768 ^ -792469097 ^ 793580927), StringTable.Get(-1855880733 << 1 ^ 583214956));
                    CreateDataBase();

                    DataServices.DataProvider.InitDBOrm();
                    Common.LorrazoGlobal.LoadSettings("");
                }
                catch (Exception exception)
                {
                    Serilog.Log.Error(StringTable.Get(-1023316486 ^ -253140563 ^ 870852833) + exception.Message);
                }

                #region 获取标准库开始字典
                try
                {
                    Common.WebApiClient.serverPath = Common.LorrazoGlobal.AppSettings.ServerPath;
                    Common.WebApiClient.ClientId = Varaint.ClientId;
                    Common.WebApiClient.ClientType = clientType;


                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            Varaint.StartPreFix = Common.WebApiClient.GetStartPreFix();
                            Varaint.EnterpriseSettings = Common.WebApiClient.GetEnterpriseSettings();
                            Globals.Ribbons.GetRibbon<StandardRibbon>().ResetBtns();
                        }
                        catch (Exception exception)
                        {
                            Serilog.Log.Error(StringTable.Get(unchecked (582054059 + 762800964) ^ 1344860277) + exception.Message);
                        }
                    });

                    //是否需要客户端更新
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            string value = "";
                            Varaint.IsCanUpdate = Common.UpdateHelper.CheckUpdate(out value);
                            Globals.Ribbons.GetRibbon<StandardRibbon>().ResetBtnUpdate();
                        }
                        catch (Exception exception)
                        {
                            Serilog.Log.Error(StringTable.Get(~-1180833395 ^ 1180843440) + exception.Message);
                        }
                    });
                }
                catch (Exception exception)
                {
                    Serilog.Log.Logger.Error(StringTable.Get(unchecked (1089996086 - 902928966) ^ 187059764) + exception.Message);
                    System.Windows.Forms.MessageBox.Show(StringTable.Get(1600795654 ^ 1600786654) + exception.Message);
                    throw exception;
                }
                #endregion
            }
            catch (Exception exception)
            {
                throw new Exception(StringTable.Get(unchecked (1089996086 - 902928966) ^ 187059718) + exception.Message);
            }
        }


        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            try
            {
                new DataServices.DataService().ClearAll();
            }
            catch
            {
                //ignore
            }
        }

        #endregion
    }
}
