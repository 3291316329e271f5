using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Reflection;
using System.Text;

namespace Lorrazo.StandardPecker.Common
{
    public static class Utils
    {


        #region 字符串截取、格式驻换
        /// <summary>
        /// https://stackoverflow.com/questions/26437264/c-sharp-split-string-after-specific-byte-size
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"> this is the Max length of the bytes you need</param>
        /// <returns></returns>
        public static string CutString(this String str, int length)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // This is the Max length of the bytes you need
            int maxLength = length;

            if (maxLength < 1)
            {
                return str;
            }
            byte[] myByte = GetCurrentEncoding().GetBytes(str);
            if (myByte.Length <= maxLength)
            {
                return str;
            }
            // Flag to check the byte status , 0 means single byte char,
            //1 means first byte of double byte char , 2 means the
            //second byte of double byte char
            int flag = 0;
            // To store whether we need to save the last char or not in result set
            int[] flagArray = new int[maxLength];

            // Any run of bytes above 127 is read as pairs, so the flags go 1,2,1,2. A flag of 1
            // marks the first byte of a pair.
            for (int i = 0; i < maxLength; i++)
            {
                // This mean the byte is a double byte char
                if (myByte[i] > 127)
                {
                    flag++;
                    if (flag == 3)
                    {
                        flag = 1;
                    }
                }
                else
                {
                    flag = 0;
                }
                flagArray[i] = flag;
            }

            // To judge whether we need to save the last char or not.
            int realLength = maxLength;
            // If the last kept byte opens a pair, one more byte is taken so the character is not
            // split.
            if (myByte[maxLength - 1] > 127 && flagArray[maxLength - 1] == 1)
            {
                realLength = maxLength + 1;
            }
            byte[] newByte = new byte[realLength];
            if (realLength > maxLength)
            {
                Array.Copy(myByte, newByte, maxLength + 1);
            }
            else
            {
                Array.Copy(myByte, newByte, maxLength);
            }
            return GetCurrentEncoding().GetString(newByte) + "...";

        }

        #endregion
        /// <summary>
        /// 获取当前平台语言支持编码
        /// </summary>
        static Encoding _encoding;

        /// <summary>
        /// The encoding is cached after the first call. If code page 936 can't be loaded,
        /// GetEncoding throws and UTF-8 is used instead.
        /// </summary>
        private static Encoding GetCurrentEncoding()
        {
            if (_encoding == null)
            {
                try
                {
                    _encoding = Encoding.GetEncoding(936);
                }
                catch
                {
                }

                if (_encoding == null)
                {
                    _encoding = Encoding.UTF8;
                }
            }

            return _encoding;
        }

        /// <summary>
        /// IList转换为DataTable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable ToDataTable<T>(IEnumerable<T> items)
        {
            var tb = new DataTable(typeof(T).Name);                         // Create DataTable Headers
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);  // Get Entity Public Property
            tb.Columns.Add("序号", typeof(string));
            foreach (var prop in props)
            {
                // Nullable<T> is unwrapped because DataTable columns take the underlying type.
                var t = GetCoreType(prop.PropertyType);
                tb.Columns.Add(prop.Name, t);
            }

            int id = 0;
            foreach (var item in items)
            {
                var values = new object[props.Length + 1];
                values[0] = (id + 1).ToString();

                for (var i = 0; i < props.Length; i++)
                {
                    //inserting property values to datatable rows
                    values[i + 1] = props[i].GetValue(item, null);
                }
                tb.Rows.Add(values);
                id++;
            }
            return tb;
        }
        // 判断某个对象是否可空
        public static bool IsNullable(Type t)
        {
            return !t.IsValueType || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }

        // 返回指定对象的原有类型，只对可空类型有效
        public static Type GetCoreType(Type t)
        {
            if (t != null && IsNullable(t))
            {
                if (!t.IsValueType)
                {
                    return t;
                }
                else
                {
                    return Nullable.GetUnderlyingType(t);
                }
            }
            else
            {
                return t;
            }
        }
        /// <summary>
        /// 转换时间格式为地方格式
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string GetFriendlyTime(this DateTime dateTime)
        {
            TimeSpan span = DateTime.Now.Date - dateTime.Date;
            if (span.TotalDays < 1)
            {
                return $"今天";
            }
            if (span.TotalDays < 2)
            {
                return $"昨天";
            }
            if (span.TotalDays < 3)
            {
                return $"前天";
            }
            if (span.TotalDays < 7)
            {
                return $"{(int)span.TotalDays}天前";
            }
            else
            {
                return dateTime.ToString("MM月dd日");
            }
        }
    }
}
