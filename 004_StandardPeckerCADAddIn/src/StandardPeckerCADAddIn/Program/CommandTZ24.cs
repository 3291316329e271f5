/*
 * Pulls attribute text from a block reference or leader through native entity-data calls, and
 * returns IDs from a selection filtered by DXF entity type. GetTch_Text needs an ads_name, so
 * acdbGetAdsName converts the ObjectId first, routing to the 32- or 64-bit import by pointer size.
 * The result goes to acdbEntGetX, whose returned list is then scanned. GetIdsByTypeTypeValue is
 * separate and uses the active document's editor to prompt.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// 图签与类型批量批注的命令包装类。
    /// </summary>
    public class CommandTZ24 : ComandTZAbs
    {
        [DllImport("accore.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern IntPtr acdbEntGet(AdsName ent);

        [DllImport("accore.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern IntPtr acdbEntGetX(AdsName ent, IntPtr pDefresbuf);
        /// <summary>
        /// The pair imports one native function from this library through two entry-point names,
        /// one per pointer width; the wrapper below chooses between them.
        /// </summary>
        [DllImport("acdb24.dll", EntryPoint = "?acdbGetAdsName@@YA?AW4ErrorStatus@Acad@@AEAY01_JVAcDbObjectId@@@Z", CallingConvention = CallingConvention.Cdecl)]
        public static extern int acdbGetAdsName64(out AdsName name, ObjectId objId);

        [DllImport("acdb24.dll", EntryPoint = "?acdbGetAdsName@@YA?AW4ErrorStatus@Acad@@AAY01JVAcDbObjectId@@@Z", CallingConvention = CallingConvention.Cdecl)]
        public static extern int acdbGetAdsName32(out AdsName name, ObjectId objId);

        /// <summary>
        /// Returns the native status code unmodified. Pointer size 8 (64-bit process) calls the
        /// 64-bit entry, and size 4 calls the 32-bit one.
        /// </summary>
        public static int acdbGetAdsName(out AdsName name, ObjectId objId)
        {
            // 判断操作系统位数
            if (Marshal.SizeOf(IntPtr.Zero) > 4)
            {
                return acdbGetAdsName64(out name, objId);
            }
            else
            {
                return acdbGetAdsName32(out name, objId);
            }
        }

        /// <summary>
        /// Gives true if an ATTDEF or ATTRIB entry occurs in the entity's data list. textStr is
        /// overwritten by every group-code-1 value after it, leaving the last.
        /// </summary>
        public override bool GetTch_Text(ObjectId oid, ref string textStr)
        {
            bool b = false;
            string text;
            string dxfName = oid.ObjectClass.DxfName;
            // Only INSERT and leader entities continue; others return false with no native call.
            if (dxfName != "INSERT" && dxfName != "LEADEROBJECT")
            {
                return false;
            }
            using ResultBuffer resultBuffer = new ResultBuffer();
            // TEXTSTY, as a one-entry string buffer, is the second argument to acdbEntGetX; the
            // using declaration disposes it on return.
            resultBuffer.Add(new TypedValue(5005, "TEXTSTY"));
            acdbGetAdsName(out var name, oid);
            // No result list (zero pointer) means the method returns false.
            IntPtr ptr = acdbEntGetX(name, resultBuffer.UnmanagedObject);
            if (ptr != IntPtr.Zero)
            {
                // autoFreeIntPtr hands the native list to the managed buffer, which frees it.
                foreach (TypedValue item in ResultBuffer.Create(ptr, autoFreeIntPtr: true).AsArray())
                {
                    // Code 0 marks an entity type; seeing ATTDEF or ATTRIB sets the flag
                    // permanently for the remaining entries.
                    if (item.TypeCode == 0)
                    {
                        text = (string)item.Value;
                        if (!(text == "ATTDEF") && !(text == "ATTRIB"))
                        {
                            continue;
                        }
                        b = true;
                    }
                    else
                    {
                        // Example: given (0,INSERT)(1,X)(0,ATTRIB)(1,A)(0,ATTRIB)(1,B), X comes
                        // before any attribute and is skipped, and textStr ends as B.
                        if (!b || item.TypeCode != 1)
                        {
                            continue;
                        }
                        textStr = (string)item.Value;
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Prompts for a selection holding only entities whose type is one of the given DXF names;
        /// requires an active document.
        /// </summary>
        public static ObjectIdCollection GetIdsByTypeTypeValue(params string[] types)
        {
            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
            List<TypedValue> tvList = new List<TypedValue>
            {
                new TypedValue(Convert.ToInt32(DxfCode.Operator),"<or"),
                new TypedValue(Convert.ToInt32(DxfCode.Operator),"or>"),
            };
            foreach (var type in types)
            {
                // Insertion at index 1 reverses the input: ("INSERT","TEXT") yields <or, TEXT,
                // INSERT, or>; an OR is unaffected by order.
                tvList.Insert(1, new TypedValue(Convert.ToInt32(DxfCode.Start), type));
            }
            SelectionFilter filter = new SelectionFilter(tvList.ToArray());
            PromptSelectionOptions opt = new PromptSelectionOptions
            {
                MessageForAdding = "选择对象:\n"
            };
            // The prompt enforces the filter, so non-matching entities are never selected.
            PromptSelectionResult psr = editor.GetSelection(opt, filter);
            return new ObjectIdCollection(psr.Value?.GetObjectIds() ?? new ObjectId[0]);// 取消或未选中时为空
        }
    }
}
