using System.Runtime.CompilerServices;

// 测试如Init一样设置Varaint（setter为internal）
[assembly: InternalsVisibleTo("StandardPecker.Tests")]
