using MercatorApi;
using System.Windows.Forms;
namespace App.CardInput
{
	internal static class LanguageSelector
	{
		internal static string SelectLanguage(ApiLangues langues, MercatorGarvenex.ClassGarvenex garvenex)
		{
			CardReaderForm frmGarvenexAdapter = new CardReaderForm(langues, garvenex);
			DialogResult dialogResult = frmGarvenexAdapter.ShowDialog();
			string selectedCard = frmGarvenexAdapter.SelectedCard;
			frmGarvenexAdapter.Dispose();
			return selectedCard;
		}
	}
}
