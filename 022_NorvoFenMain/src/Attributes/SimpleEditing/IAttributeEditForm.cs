/*
 * Contract for a disposable form that edits a web attribute: Initialize sets it up, ShowDialog
 * shows it modally over an owner, and HasFieldStyleChanged reports whether the field style
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Attributes.SimpleEditing {

	public interface IAttributeEditForm : IDisposable {

		void Initialize(WebAttribute attribute, List<string> forbiddenNames, bool allowNameChange, WebPage elementToEdit, bool isEntailedAttribute, bool allowMore);

		DialogResult ShowDialog(IWin32Window owner);

		bool HasFieldStyleChanged { get; }

	}

}
