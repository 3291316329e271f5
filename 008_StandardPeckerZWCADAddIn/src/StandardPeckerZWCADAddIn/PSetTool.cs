/*
 * Registers the add-in's ZWCAD commands: the standard-check dialog, the safety notice, opening the
 * configured site, a standard search in the browser and a poster dialog. Most of them forward to
 * CadCommands or a form.
 */
using System;
using Lorrazo.StandardPecker.Common;
using Newtonsoft.Json;
using Serilog;
using StandardPeckerZWCADAddIn.Program;
using CadUtilities;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Windows;
using Exception = System.Exception;

namespace StandardPeckerZWCADAddIn;

public static class PSetTool
{
    static PaletteSet _paletteSet;

    [CommandMethod("StdCheck")]
    public static void StdCheck()
    {
        CadCommands.ShowStandardDialog();

    }

    [CommandMethod(nameof(LawCheck))]
    public static void LawCheck()
    {
        CadCommands.ShowNotice();
    }

    //打开官网
    [CommandMethod(nameof(WebSiteCheck))]
    public static void WebSiteCheck()
    {
        CadCommands.OpenUrl(LorrazoGlobal.AppSettings.Site);
    }

    class SearchResultData
    {
        string _code;

        /// <summary>
        /// Maps the JSON field code, whose value is later passed on as lawName.
        /// </summary>
        [JsonProperty("code")]
        public string Code
        {
            get => _code;
            set => _code = value;
        }
    }

    [CommandMethod(nameof(STDSearch))]
    public static void STDSearch()
    {
        try
        {
            var json = WebApiClient.Get(
                $"{LorrazoGlobal.AppSettings.ServerPath}/sys/app/getSearchUrl", null);
            if (json.IsNullOrWhiteSpace())
            {
                System.Windows.Forms.MessageBox.Show(
                    @"出现错误，请联系客服人员");
                return;
            }

            var fen = JsonConvert.DeserializeObject<ApiResponse<SearchResultData>>(json);
            string url = fen?.Data?.Code;
            // Success needs a parsed response, IsSuccess true and a non-blank code; otherwise the
            // server's message is shown, or a generic one when there is none.
            if (fen is null || !fen.IsSuccess || url.IsNullOrWhiteSpace())
            {
                System.Windows.Forms.MessageBox.Show(
                    fen?.Message ?? "接口调用错误");
                return;
            }

            // The code is URL-escaped so spaces or symbols in it stay inside the lawName
            // parameter.
            CadCommands.OpenUrl("https://search.example/std?type=app#/pages/login/index?lawName=" +
                               System.Uri.EscapeDataString(url));
        }
        catch (Exception)
        {
            System.Windows.Forms.MessageBox.Show("获取服务接口地址失败，请联系客服人员！");
        }
    }

    [CommandMethod(nameof(StdBZPLC))]
    public static void StdBZPLC()
    {
        // using disposes the form once the modal dialog closes.
        using var poster = new FrmMiniProgramPoster();
        poster.ShowDialog();
    }

    internal static void ShowResult()
    {
        using var frmResult = new FrmResult();
        frmResult.ShowDialog();
    }
}
