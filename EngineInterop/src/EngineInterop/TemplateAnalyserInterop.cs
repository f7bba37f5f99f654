/*
 * Holds a native document pointer that the constructor starts at null.
 */
using System.Security;
namespace EngineInterop
{
	public class TemplateAnalyserInterop
	{
		private unsafe doc_DocDocument* m_pDoc;

		public unsafe TemplateAnalyserInterop()
		{
			m_pDoc = null;
		}
	}
}
