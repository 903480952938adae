using System.Data;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Data.Caching;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

/// <summary>Reads, stores and deletes the project's reminders ([TimePlanningReminder]), ordered by their due date.</summary>
public sealed class TimePlanningReminderController
{
    public TimePlanningReminderController(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    public List<TimePlanningReminderModel> GetAllReminders() => read(null);

    public TimePlanningReminderModel? GetReminderByID(int id) =>
        read("[ID] = @ID", ("@ID", id)).FirstOrDefault();

    /// <summary>The first reminder of the object (e.g. the article's); null when it has none.</summary>
    public TimePlanningReminderModel? GetRemindersByAssociaton(int associationId, TimePlanningReminderAssociationType associationType) =>
        read("[AssociationType] = @Type AND [AssociationID] = @ID", ("@Type", (int)associationType), ("@ID", associationId)).FirstOrDefault();

    /// <summary>The reminders whose secondary association is the object (a page's: those of its articles too).</summary>
    public List<TimePlanningReminderModel> GetRemindersBySecondaryAssociation(int secondaryAssociationId, TimePlanningReminderAssociationType secondaryAssociationType) =>
        read("([SecondaryAssociationType] = @Type AND [SecondaryAssociationID] = @ID) OR ([AssociationType] = @Type AND [AssociationID] = @ID)",
            ("@Type", (int)secondaryAssociationType), ("@ID", secondaryAssociationId));

    /// <summary>Inserts (Id 0; the creation time is set when missing) or updates the reminder and gives it back as stored.</summary>
    public TimePlanningReminderModel StoreReminder(TimePlanningReminderModel model)
    {
        if (model == null) throw new ArgumentNullException(nameof(model));
        if (string.IsNullOrWhiteSpace(model.Title)) throw new InvalidOperationException("Die Erinnerung braucht einen Titel.");
        var row = new ReminderRow(Project) { Model = model };
        if (model.Id > 0) row.SetID(model.Id);
        if (model.CreatedAt <= DateTime.MinValue) model.CreatedAt = DateTime.Now;
        row.Store(StoreInformation.All);
        model.Id = row.ID;
        return model;
    }

    public void DeleteReminderByID(int id)
    {
        if (id <= 0) return;
        var row = new ReminderRow(Project);
        row.SetID(id);
        row.Delete(StoreInformation.All);
    }

    private List<TimePlanningReminderModel> read(string? where, params (string Name, object Value)[] parameters)
    {
        var querier = Project.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        // A project opened read-only before its schema was brought up to date has no reminders yet.
        if (!querier.ContainsTable(ReminderRow.ReminderTableName)) return new List<TimePlanningReminderModel>();
        var table = querier.ExecuteTable(
            $"SELECT * FROM [{ReminderRow.ReminderTableName}]{(where == null ? string.Empty : " WHERE " + where)} ORDER BY [Due], [ID]",
            querier.CreateParameterCollection(parameters.Select(p => querier.CreateParameter(p.Name, p.Value)).ToArray()),
            new DataCacheInformation(ReminderRow.ReminderTableName));
        var result = new List<TimePlanningReminderModel>();
        foreach (DataRow dataRow in table.Rows)
        {
            var row = new ReminderRow(Project);
            row.LoadFrom(dataRow);
            result.Add(row.Model);
        }

        return result;
    }

    private sealed class ReminderRow : WebEntityBase
    {
        public const string ReminderTableName = @"TimePlanningReminder";

        public ReminderRow(WebProject project) : base(project)
        {
        }

        public TimePlanningReminderModel Model { get; set; } = new();

        protected override string TableName => ReminderTableName;

        public void SetID(int id) => ID = id;

        protected internal override void LoadFrom(DataRow row)
        {
            ID = GetInt(row, "ID");
            Model = new TimePlanningReminderModel
            {
                Id = ID,
                CreatedAt = GetDate(row, "CreatedAt") ?? DateTime.MinValue,
                Due = GetDate(row, "Due") ?? DateTime.MinValue,
                Title = GetString(row, "Title"),
                Remarks = GetString(row, "Remarks"),
                AssociationType = (TimePlanningReminderAssociationType)GetInt(row, "AssociationType"),
                AssociationId = GetInt(row, "AssociationID"),
                SecondaryAssociationType = (TimePlanningReminderAssociationType)GetInt(row, "SecondaryAssociationType"),
                SecondaryAssociationId = GetInt(row, "SecondaryAssociationID"),
            };
        }

        protected override void WriteTo(DataRow row)
        {
            row["CreatedAt"] = Model.CreatedAt > DateTime.MinValue ? Model.CreatedAt : DBNull.Value;
            row["Due"] = Model.Due > DateTime.MinValue ? Model.Due : DBNull.Value;
            row["Title"] = ToDb(Model.Title);
            row["Remarks"] = ToDb(Model.Remarks);
            row["AssociationType"] = (int)Model.AssociationType;
            row["AssociationID"] = Model.AssociationId;
            row["SecondaryAssociationType"] = (int)Model.SecondaryAssociationType;
            row["SecondaryAssociationID"] = Model.SecondaryAssociationId;
        }

        public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation) => Model = ((ReminderRow)other).Model;
    }
}
