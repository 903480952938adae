using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>
/// The article as the input dialogs see it: its style, and its field values as a dictionary of objects. The dialogs
/// write into that dictionary; what they changed is taken over into the field values whenever these are read
/// (<see cref="Values"/>, <see cref="RawFieldValues"/>) or stored, and what was changed in the field values meanwhile
/// shows in the dictionary when a dialog asks for it again.
/// </summary>
public partial class WebArticle : IDynamicDialogPartProvider
{
    private StringObjectDictionary? _dialogValues;
    private Dictionary<string, string?>? _dialogValuesSeen;
    private Dictionary<string, string>? _dialogValuesOf;

    IArticleStyleLike? IDynamicDialogPartProvider.ArticleStyle => GetStyle();

    StringObjectDictionary IDynamicDialogPartProvider.Values
    {
        get
        {
            takeOverDialogValues();
            if (_dialogValues == null || _dialogValuesSeen == null)
            {
                _dialogValues = new StringObjectDictionary();
                _dialogValuesSeen = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
                _dialogValuesOf = _fieldValues;
            }

            foreach (var pair in _fieldValues)
            {
                if (_dialogValuesSeen.TryGetValue(pair.Key, out var seen) && seen == pair.Value) continue;
                _dialogValues[pair.Key] = pair.Value;
                _dialogValuesSeen[pair.Key] = pair.Value;
            }

            foreach (var key in _dialogValuesSeen.Keys.Where(k => !_fieldValues.ContainsKey(k)).ToList())
            {
                _dialogValues.Remove(key);
                _dialogValuesSeen.Remove(key);
            }

            return _dialogValues;
        }
    }

    WebArticle? IDynamicDialogPartProvider.Article => this;

    /// <summary>Writes what the dialogs changed in their dictionary into the field values (a null value removes the field).</summary>
    private Dictionary<string, string> takeOverDialogValues()
    {
        if (_dialogValues == null || _dialogValuesSeen == null) return _fieldValues;
        if (!ReferenceEquals(_dialogValuesOf, _fieldValues))
        {
            // The values were read anew or copied from another article: the dialogs' dictionary is of the old ones.
            _dialogValues = null;
            _dialogValuesSeen = null;
            return _fieldValues;
        }

        foreach (var pair in _dialogValues.ToList())
        {
            var text = pair.Value == null ? null : WebArticleValues.ToText(pair.Value);
            if (_dialogValuesSeen.TryGetValue(pair.Key, out var seen) && seen == text) continue;
            if (text == null) _fieldValues.Remove(pair.Key);
            else _fieldValues[pair.Key] = text;
            _dialogValuesSeen[pair.Key] = text;
        }

        foreach (var key in _dialogValuesSeen.Keys.Where(k => !_dialogValues.ContainsKey(k)).ToList())
        {
            _fieldValues.Remove(key);
            _dialogValuesSeen.Remove(key);
        }

        return _fieldValues;
    }
}
