/*
 * Moves the values of one list entry between an article's flat value store and a per-entry
 * dictionary. In the article, each local field from the style's configuration is stored with a
 * 1-based entry suffix as Name-N, and its sub-values as Name-N_suffix. The local dictionary uses
 * the bare Name and Name_suffix. The two fill methods mirror each other, and ClearInArticle
 * removes every entry of every local field. Without a configuration or a local field list, all
 * three methods change nothing.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;

public static class LocalValuesGenerator
{
	public static StringObjectDictionary FillFromArticleToLocal(WebArticle article, int index)
	{
		var style = article.GetStyle();
		var cfg = ConfigurationSettingsController.Read(style);

		var localValues = new StringObjectDictionary();

		if (cfg != null)
		{
			var localFields = cfg.GetLocalDeepFlatFields();

			if (localFields == null)
				return localValues;

			localFields
				.Where(f => !String.IsNullOrEmpty(f.Name))
				.ForEach(f =>
				{
					// The index is 0-based, so index 0 reads Name-1.
					var sourceFieldName = $"{f.Name}-{index + 1}";
					var destinationFieldName = f.Name;

					localValues[destinationFieldName] = article.Values[sourceFieldName];

					var subFields = article.Values.Keys
						.Where(k => k.StartsWithNoCase(sourceFieldName + "_"))
						.ToArray();

					subFields
						.ForEach(sourceSubFieldName =>
						{
							// Example: for field Title at index 1, the source is Title-2, and a
							// key Title-2_Lang is copied to Title_Lang, keeping the part after the
							// base name. Prefix matching is case-insensitive.
							var destinationSubFieldName = destinationFieldName + sourceSubFieldName.Substring(sourceFieldName.Length);
							localValues[destinationSubFieldName] = article.Values[sourceSubFieldName];
						});
				});
		}

		return localValues;
	}

	public static void ClearInArticle(WebArticle article)
	{
		var style = article.GetStyle();
		var cfg = ConfigurationSettingsController.Read(style);

		if (cfg != null)
		{
			var localFields = cfg.GetLocalDeepFlatFields();

			if (localFields == null)
				return;

			localFields
				.Where(f => !String.IsNullOrEmpty(f.Name))
				.ForEach(f =>
				{
					var destinationFieldNameStart = f.Name + "-";

					// Keys are copied to a list first, so removing them does not change the
					// collection being enumerated. The prefix Name- covers every entry index at
					// once.
					article.Values.Keys
						.ToList()
						.Where(key => key.StartsWithNoCase(destinationFieldNameStart))
						.ForEach(key => article.Values.Remove(key));
				});
		}
	}

	public static void FillFromLocalToArticle(WebArticle article, StringObjectDictionary localValues, int index)
	{
		var style = article.GetStyle();
		var cfg = ConfigurationSettingsController.Read(style);

		if (cfg != null)
		{
			var localFields = cfg.GetLocalDeepFlatFields();

			if (localFields == null)
				return;

			localFields
				.Where(f => !String.IsNullOrEmpty(f.Name))
				.ForEach(f =>
				{
					var sourceFieldName = f.Name;
					// Index 2 writes Name-3, the reverse of the mapping in FillFromArticleToLocal.
					var destinationFieldName = $"{f.Name}-{index + 1}";

					article.Values[destinationFieldName] = localValues[sourceFieldName];

					var subFields = localValues.Keys
						.Where(k => k.StartsWithNoCase(sourceFieldName + "_"))
						.ToArray();

					subFields
						.ForEach(sourceSubFieldName =>
						{
							var destinationSubFieldName = destinationFieldName + sourceSubFieldName.Substring(sourceFieldName.Length);
							article.Values[destinationSubFieldName] = localValues[sourceSubFieldName];
						});
				});
		}
	}
}
