/*
 * Immutable holder for one selectable option: a description, an id and a default flag, all set
 * once by the constructor and exposed read-only.
 */
namespace App.CardInput
{
	internal class LanguageOption
	{
		private string description;
		private string id;
		private bool isDefault;
		public LanguageOption(string description, string id, bool isdefault)
		{
			this.description = description;
			this.id = id;
			this.isDefault = isdefault;
		}
		internal string Description
		{
			get
			{
				return this.description;
			}
		}
		internal string Id
		{
			get
			{
				return this.id;
			}
		}
		internal bool IsDefault
		{
			get
			{
				return this.isDefault;
			}
		}
	}
}
