// Stand-in for the Welririx framework, which cannot be had: written from the callers in src/,
// with only the members they call. It is not the framework.
using System.Collections.Generic;

namespace Welririx.Core
{
    /// <summary>
    /// How serious a gathered Result entry is.
    /// </summary>
    public enum ResultSeverity
    {
        Error
    }

    /// <summary>
    /// The outcome of a call: a list of entries, gathered with the + operator. A Result with no
    /// Error entry is a success.
    /// </summary>
    public class Result
    {
        #region Nested Types

        /// <summary>
        /// One gathered entry: who reported it, its code, its severity and its message.
        /// </summary>
        public class Entry
        {
            public object Sender { get; private set; }
            public long Code { get; private set; }
            public ResultSeverity Severity { get; private set; }
            public string Message { get; private set; }

            public Entry(object p_Sender, long p_Code, ResultSeverity p_Severity, string p_Message)
            {
                Sender = p_Sender;
                Code = p_Code;
                Severity = p_Severity;
                Message = p_Message;
            }
        }

        #endregion Nested Types

        private readonly List<Entry> m_Entries = new List<Entry>();

        #region Constructor

        private Result()
        {
        }

        public Result(object p_Sender, long p_Code, ResultSeverity p_Severity, string p_Message)
        {
            m_Entries.Add(new Entry(p_Sender, p_Code, p_Severity, p_Message));
        }

        #endregion Constructor

        #region Public Members

        /// <summary>
        /// A new Result without entries.
        /// </summary>
        public static Result Success { get { return new Result(); } }

        /// <summary>
        /// The gathered entries, in the order they were reported.
        /// </summary>
        public IList<Entry> Entries { get { return m_Entries.AsReadOnly(); } }

        /// <summary>
        /// False once an Error entry has been gathered.
        /// </summary>
        public bool IsSuccess
        {
            get { return !m_Entries.Exists(l_oEntry => l_oEntry.Severity == ResultSeverity.Error); }
        }

        /// <summary>
        /// A new Result that holds the entries of both sides, left side first.
        /// </summary>
        public static Result operator +(Result p_Left, Result p_Right)
        {
            Result l_oResult = new Result();
            if (p_Left != null)
                l_oResult.m_Entries.AddRange(p_Left.m_Entries);
            if (p_Right != null)
                l_oResult.m_Entries.AddRange(p_Right.m_Entries);
            return l_oResult;
        }

        #endregion Public Members
    }
}
