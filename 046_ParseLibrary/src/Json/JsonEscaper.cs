namespace ParseLibrary.Json
{
	using System;
	using System.Text;

    public class JsonEscaper
    {
        /// <summary>
        /// Expects a value from 0 to 15 and returns its uppercase hex digit, e.g. 11 gives 'B'.
        /// </summary>
        static char EscapeHexChar(byte digit)
        {
            if (digit <= 9)
            {
                return (char)('0' + digit);   
            }else{
                return (char)('A' + digit - 10);
            }
        }
        
        public static string Escape(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text) 
            {
                
                if (c == '\\') 
                {
                    sb.Append("\\\\");   
                }else
                if (c == '\"') 
                {
                    sb.Append("\\\"");
                }else
                if (c == '\r') 
                {
                    sb.Append("\\r");
                }else
                if (c == '\n') 
                {
                    sb.Append("\\n");
                }else
                if (c == '\t') 
                {
                    sb.Append("\\t");
                }else
                if (c == '\f') 
                {
                    sb.Append("\\f");
                }else
                if (c == '\b') 
                {
                    sb.Append("\\b");
                }else
                if (c < 32) 
                {
                    sb.Append("\\u00");    
                    sb.Append(EscapeHexChar((byte)((Convert.ToUInt16(c) & 0xF0) >> 4)));  
                    sb.Append(EscapeHexChar((byte)(Convert.ToUInt16(c) & 0x0F)));
                }else{
                    sb.Append(c);   
                }   
            }
            return sb.ToString();
        }
    }
}
