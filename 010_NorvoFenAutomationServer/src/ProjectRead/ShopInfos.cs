/*
 * Immutable result records that the automation server returns as JSON to describe remote shop
 * backend calls and shop mutations. Each property maps to a snake_case JSON name, and each type
 * has one public constructor plus a Deconstruct method, both taking values in the same positional
 * order. The two mutation result records share the same four leading parts (metadata, mutation,
 * project, shop) and differ only in their trailing payloads.
 */
using System;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
	/// <summary>
	/// Describes a single read query against the remote shop backend: where the data came from, how
	/// many rows were asked for, counted and returned, and when the query ran.
	/// </summary>
	public sealed record ShopRemoteBackendQueryInfo
	{
		[JsonPropertyName("fetch_source")]
		public string FetchSource { get; init; }

		[JsonPropertyName("custom_base_url")]
		public string CustomBaseUrl { get; init; }

		/// <summary>
		/// The three counts are nullable, so a caller can leave any of them unset instead of
		/// reporting zero.
		/// </summary>
		[JsonPropertyName("max_results")]
		public int? MaxResults { get; init; }

		[JsonPropertyName("total_count")]
		public int? TotalCount { get; init; }

		[JsonPropertyName("returned_count")]
		public int? ReturnedCount { get; init; }

		/// <summary>
		/// Plain bools default to false, so a record built without setting these reports no
		/// truncation and no personal data.
		/// </summary>
		[JsonPropertyName("truncated")]
		public bool Truncated { get; init; }

		[JsonPropertyName("contains_personal_data")]
		public bool ContainsPersonalData { get; init; }

		/// <summary>
		/// The UTC suffix is only a naming rule here; nothing in this record checks the DateTime
		/// kind or that FinishedUtc is not before StartedUtc.
		/// </summary>
		[JsonPropertyName("started_utc")]
		public DateTime StartedUtc { get; init; }

		[JsonPropertyName("finished_utc")]
		public DateTime FinishedUtc { get; init; }

		/// <summary>
		/// Because this is the only public constructor, System.Text.Json uses it to deserialize and
		/// matches each parameter to the property of the same name, ignoring case, so renaming a
		/// parameter alone can break reading the JSON back.
		/// </summary>
		public ShopRemoteBackendQueryInfo(
			string FetchSource,
			string CustomBaseUrl,
			int? MaxResults,
			int? TotalCount,
			int? ReturnedCount,
			bool Truncated,
			bool ContainsPersonalData,
			DateTime StartedUtc,
			DateTime FinishedUtc)
		{
			this.FetchSource = FetchSource;
			this.CustomBaseUrl = CustomBaseUrl;
			this.MaxResults = MaxResults;
			this.TotalCount = TotalCount;
			this.ReturnedCount = ReturnedCount;
			this.Truncated = Truncated;
			this.ContainsPersonalData = ContainsPersonalData;
			this.StartedUtc = StartedUtc;
			this.FinishedUtc = FinishedUtc;
		}

		/// <summary>
		/// The out parameters follow the constructor order, so positional deconstruction such as
		/// var (source, url, max, ...) = info lines up only while both lists keep the same order.
		/// </summary>
		public void Deconstruct(
			out string FetchSource,
			out string CustomBaseUrl,
			out int? MaxResults,
			out int? TotalCount,
			out int? ReturnedCount,
			out bool Truncated,
			out bool ContainsPersonalData,
			out DateTime StartedUtc,
			out DateTime FinishedUtc)
		{
			FetchSource = this.FetchSource;
			CustomBaseUrl = this.CustomBaseUrl;
			MaxResults = this.MaxResults;
			TotalCount = this.TotalCount;
			ReturnedCount = this.ReturnedCount;
			Truncated = this.Truncated;
			ContainsPersonalData = this.ContainsPersonalData;
			StartedUtc = this.StartedUtc;
			FinishedUtc = this.FinishedUtc;
		}
	}

	/// <summary>
	/// Describes one write made to a single remote order, identified by OrderId, with the same
	/// source and timing fields as the query record but no counts.
	/// </summary>
	public sealed record ShopRemoteOrderBackendMutationInfo
	{
		/// <summary>
		/// Operation is a free string; this record does not restrict which values it may hold.
		/// </summary>
		[JsonPropertyName("operation")]
		public string Operation { get; init; }

		[JsonPropertyName("order_id")]
		public int OrderId { get; init; }

		[JsonPropertyName("fetch_source")]
		public string FetchSource { get; init; }

		[JsonPropertyName("custom_base_url")]
		public string CustomBaseUrl { get; init; }

		[JsonPropertyName("started_utc")]
		public DateTime StartedUtc { get; init; }

		[JsonPropertyName("finished_utc")]
		public DateTime FinishedUtc { get; init; }

		[JsonPropertyName("contains_personal_data")]
		public bool ContainsPersonalData { get; init; }

		/// <summary>
		/// Here ContainsPersonalData comes last, unlike in the query record, so positional calls
		/// must not be copied from one type to the other.
		/// </summary>
		public ShopRemoteOrderBackendMutationInfo(
			string Operation,
			int OrderId,
			string FetchSource,
			string CustomBaseUrl,
			DateTime StartedUtc,
			DateTime FinishedUtc,
			bool ContainsPersonalData)
		{
			this.Operation = Operation;
			this.OrderId = OrderId;
			this.FetchSource = FetchSource;
			this.CustomBaseUrl = CustomBaseUrl;
			this.StartedUtc = StartedUtc;
			this.FinishedUtc = FinishedUtc;
			this.ContainsPersonalData = ContainsPersonalData;
		}

		/// <summary>
		/// Keep this order identical to the constructor's when adding a field.
		/// </summary>
		public void Deconstruct(
			out string Operation,
			out int OrderId,
			out string FetchSource,
			out string CustomBaseUrl,
			out DateTime StartedUtc,
			out DateTime FinishedUtc,
			out bool ContainsPersonalData)
		{
			Operation = this.Operation;
			OrderId = this.OrderId;
			FetchSource = this.FetchSource;
			CustomBaseUrl = this.CustomBaseUrl;
			StartedUtc = this.StartedUtc;
			FinishedUtc = this.FinishedUtc;
			ContainsPersonalData = this.ContainsPersonalData;
		}
	}

	/// <summary>
	/// Groups the shared result parts with the remote order operation that produced them.
	/// </summary>
	public sealed record ShopRemoteOrderBackendMutationResult
	{
		[JsonPropertyName("metadata")]
		public AutomationToolResultMetadata Metadata { get; init; }

		[JsonPropertyName("mutation")]
		public AutomationMutationInfo Mutation { get; init; }

		[JsonPropertyName("project")]
		public ProjectInfo Project { get; init; }

		[JsonPropertyName("shop")]
		public ShopStateInfo Shop { get; init; }

		/// <summary>
		/// Serialized under "remote_operation" and carries the ShopRemoteOrderBackendMutationInfo
		/// defined above.
		/// </summary>
		[JsonPropertyName("remote_operation")]
		public ShopRemoteOrderBackendMutationInfo RemoteOperation { get; init; }

		public ShopRemoteOrderBackendMutationResult(
			AutomationToolResultMetadata Metadata,
			AutomationMutationInfo Mutation,
			ProjectInfo Project,
			ShopStateInfo Shop,
			ShopRemoteOrderBackendMutationInfo RemoteOperation)
		{
			this.Metadata = Metadata;
			this.Mutation = Mutation;
			this.Project = Project;
			this.Shop = Shop;
			this.RemoteOperation = RemoteOperation;
		}

		public void Deconstruct(
			out AutomationToolResultMetadata Metadata,
			out AutomationMutationInfo Mutation,
			out ProjectInfo Project,
			out ShopStateInfo Shop,
			out ShopRemoteOrderBackendMutationInfo RemoteOperation)
		{
			Metadata = this.Metadata;
			Mutation = this.Mutation;
			Project = this.Project;
			Shop = this.Shop;
			RemoteOperation = this.RemoteOperation;
		}
	}

	/// <summary>
	/// Result of changing shop shipment costs, with the same four leading parts as the remote order
	/// result.
	/// </summary>
	public sealed record ShopShipmentCostMutationResult
	{
		[JsonPropertyName("metadata")]
		public AutomationToolResultMetadata Metadata { get; init; }

		[JsonPropertyName("mutation")]
		public AutomationMutationInfo Mutation { get; init; }

		[JsonPropertyName("project")]
		public ProjectInfo Project { get; init; }

		[JsonPropertyName("shop")]
		public ShopStateInfo Shop { get; init; }

		[JsonPropertyName("shipment_cost")]
		public ShopShipmentCostInfo ShipmentCost { get; init; }

		/// <summary>
		/// Both shipment cost properties use ShopShipmentCostInfo and are kept apart only by their
		/// JSON names, "shipment_cost" and "deleted_shipment_cost".
		/// </summary>
		[JsonPropertyName("deleted_shipment_cost")]
		public ShopShipmentCostInfo DeletedShipmentCost { get; init; }

		public ShopShipmentCostMutationResult(
			AutomationToolResultMetadata Metadata,
			AutomationMutationInfo Mutation,
			ProjectInfo Project,
			ShopStateInfo Shop,
			ShopShipmentCostInfo ShipmentCost,
			ShopShipmentCostInfo DeletedShipmentCost)
		{
			this.Metadata = Metadata;
			this.Mutation = Mutation;
			this.Project = Project;
			this.Shop = Shop;
			this.ShipmentCost = ShipmentCost;
			this.DeletedShipmentCost = DeletedShipmentCost;
		}

		/// <summary>
		/// The six out values come back in constructor order, so the two ShopShipmentCostInfo slots
		/// can be swapped without a compile error if the order is changed carelessly.
		/// </summary>
		public void Deconstruct(
			out AutomationToolResultMetadata Metadata,
			out AutomationMutationInfo Mutation,
			out ProjectInfo Project,
			out ShopStateInfo Shop,
			out ShopShipmentCostInfo ShipmentCost,
			out ShopShipmentCostInfo DeletedShipmentCost)
		{
			Metadata = this.Metadata;
			Mutation = this.Mutation;
			Project = this.Project;
			Shop = this.Shop;
			ShipmentCost = this.ShipmentCost;
			DeletedShipmentCost = this.DeletedShipmentCost;
		}
	}
}
