/*
 * Declares the JSON result shapes for reading and changing a page's SEO and Open Graph data, each
 * serialized under the lowercase names set by JsonPropertyName. Each mutation record repeats its
 * read counterpart's fields and adds a mutation entry after metadata.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record PageSeoResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo Page,
	[property: JsonPropertyName("seo")] PageSeoInfo Seo);

public sealed record PageSeoMutationResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("page")] PageInfo Page,
	[property: JsonPropertyName("seo")] PageSeoInfo Seo);

/// <summary>
/// Unlike the SEO results, Page is nullable here, and Scope is a plain string that the shown code
/// does not restrict to any set of values.
/// </summary>
public sealed record OpenGraphResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("scope")] string Scope,
	[property: JsonPropertyName("page")] PageInfo? Page,
	[property: JsonPropertyName("open_graph")] OpenGraphInfo OpenGraph);

/// <summary>
/// Keeps the same nullable Page and free-form Scope as OpenGraphResult, so code reading either
/// shape must handle a missing page.
/// </summary>
public sealed record OpenGraphMutationResult(
	[property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
	[property: JsonPropertyName("project")] ProjectInfo Project,
	[property: JsonPropertyName("scope")] string Scope,
	[property: JsonPropertyName("page")] PageInfo? Page,
	[property: JsonPropertyName("open_graph")] OpenGraphInfo OpenGraph);
