/*
 * Display setting levels, each given a German display name through the DataAnnotations Display
 * attribute for showing in the UI.
 */
using System.ComponentModel.DataAnnotations;

namespace NorvoFen.Main.Display.Types {

	public enum DisplaySettingType {
		[Display(Name = "Seite")]
		Page,

		[Display(Name = "Container")]
		Container,

		[Display(Name = "Reihe")]
		Paragraph,

		[Display(Name = "Spalte")]
		Column
	}

}
