/*
 * Shows CardReaderForm modally, reads its SelectedCard after the dialog closes, then disposes the
 * form and returns that value.
 */
using MercatorApi;
using System.Windows.Forms;
namespace App.CardInput
{
	internal static class LanguageSelector
	{
		internal static string SelectCard(ApiLangues langue, MercatorGarvenex.ClassGarvenex garvenex)
		{
			CardReaderForm frmCardReader = new CardReaderForm(langue, garvenex);
			frmCardReader.ShowDialog();
			string selectedCard = frmCardReader.SelectedCard;
			frmCardReader.Dispose();
			return selectedCard;
		}
	}
}
