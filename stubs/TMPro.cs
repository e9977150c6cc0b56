// Stand-in for TextMeshPro (a small working replacement): a text component that keeps its text; nothing is drawn.
namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.MonoBehaviour
	{
		public string text;

		public void SetText(string sourceText) { text = sourceText; }
	}
}
