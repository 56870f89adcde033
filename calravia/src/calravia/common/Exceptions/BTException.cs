using System;

namespace calravia.common.Exceptions
{
    /// <summary>The project's exception: an error code (named in the caller's code enum) with text arguments, or a plain message.</summary>
    public class BTException : Exception
    {
        public int Code { get; private set; }
        public string[] Params { get; private set; }

        public BTException(string message) : this(-1, message) { }
        public BTException(int code) : this(code, "error " + code) { }
        public BTException(int code, string message) : base(message) { Code = code; Params = new string[0]; }
        public BTException(int code, string[] args) : this(code, "error " + code) { Params = args ?? new string[0]; }
    }
}
