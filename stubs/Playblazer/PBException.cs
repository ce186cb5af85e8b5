// Stand-in for the Playblazer backend SDK (Playblazer.PBException): an error answered by the server.
using System;

namespace Playblazer
{
	public class PBException : Exception
	{
		public string err_str;
		public string err_msg;

		public PBException(string err_str, string err_msg) : base(err_str + ": " + err_msg)
		{
			this.err_str = err_str;
			this.err_msg = err_msg;
		}
	}
}
