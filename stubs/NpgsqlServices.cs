// Stand-in for an Entity Framework 6 provider for PostgreSQL, which is not served here: it writes SQL from the
// command trees of this site's queries and saves, and hands it on to Npgsql.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            var command = new NpgsqlCommand();
            foreach (var p in tree.Parameters)
                command.Parameters.Add(new NpgsqlParameter(p.Key, null));
            command.CommandText = new SqlWriter { command = command }.Write(tree);
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// This stub always reports the fixed token 15 without contacting the server, unlike the
        /// real Npgsql provider, which reads the server's version from the connection.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "15";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new NpgsqlManifest();
    }

    // the store types of Models/Database1.ssdl
    public class NpgsqlManifest : DbXmlEnabledProviderManifest
    {
        private const string Facets = "<FacetDescriptions><MaxLength DefaultValue='1073741823' Constant='true'/><FixedLength DefaultValue='false'/>";

        /// <summary>
        /// Only int, bytea and text are declared here, whereas the real provider's manifest covers
        /// PostgreSQL's wider set of types, such as boolean, timestamp and numeric.
        /// </summary>
        public NpgsqlManifest() : base(XmlReader.Create(new StringReader("<ProviderManifest Namespace='Npgsql' " +
            "xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types><Type Name='int' PrimitiveTypeKind='Int32'/>" +
            "<Type Name='bytea' PrimitiveTypeKind='Binary'>" + Facets + "</FacetDescriptions></Type><Type Name='text' PrimitiveTypeKind='String'>" +
            Facets + "<Unicode DefaultValue='true'/></FacetDescriptions></Type></Types></ProviderManifest>"))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType) =>
            TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));

        public override TypeUsage GetStoreType(TypeUsage edmType) =>
            TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind));

        protected override XmlReader GetDbInformation(string informationType) => null;
    }

    // each collection becomes a SELECT statement, nested as a subquery named by its binding's variable
    public class SqlWriter
    {
        /// <summary>
        /// Only equality, AND and OR are mapped, so any other binary operator, such as a
        /// comparison, throws KeyNotFoundException in this stub, while the real provider writes SQL
        /// for them.
        /// </summary>
        private static readonly Dictionary<DbExpressionKind, string> operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" }, { DbExpressionKind.And, "AND" }, { DbExpressionKind.Or, "OR" }
        };
        public NpgsqlCommand command;

        public string Write(DbCommandTree tree) => Sql((dynamic)tree);

        private string Expr(DbExpression e) => Sql((dynamic)e);

        private static string Quote(string name) => "\"" + name + "\"";

        private static string Table(EntitySetBase set) => Quote(set.Table ?? set.Name);

        private static string Target(DbExpressionBinding b) => Table(((DbScanExpression)b.Expression).Target) + " AS " + Quote(b.VariableName);

        private static string Column(DbModificationClause c) => Quote(((DbPropertyExpression)((DbSetClause)c).Property).Property.Name);

        private string Value(DbModificationClause c) => Expr(((DbSetClause)c).Value);

        private string From(DbExpressionBinding b) => " FROM (" + Expr(b.Expression) + ") AS " + Quote(b.VariableName);

        // a row's values, each named as the row names it
        private string Columns(DbExpression row) => string.Join(", ", ((DbNewInstanceExpression)row).Arguments
            .Select((a, i) => Expr(a) + " AS " + Quote(((RowType)row.ResultType.EdmType).Properties[i].Name)));

        private string Sql(DbQueryCommandTree t) => Expr(t.Query);
        private string Sql(DbInsertCommandTree t) => "INSERT INTO " + Target(t.Target) + " (" + string.Join(", ", t.SetClauses.Select(Column)) +
            ") VALUES (" + string.Join(", ", t.SetClauses.Select(Value)) + ") RETURNING " + Columns(t.Returning);
        private string Sql(DbUpdateCommandTree t) => "UPDATE " + Target(t.Target) + " SET " +
            string.Join(", ", t.SetClauses.Select(c => Column(c) + " = " + Value(c))) + " WHERE " + Expr(t.Predicate);
        private string Sql(DbDeleteCommandTree t) => "DELETE FROM " + Target(t.Target) + " WHERE " + Expr(t.Predicate);

        private string Sql(DbScanExpression e) => "SELECT * FROM " + Table(e.Target);
        private string Sql(DbFilterExpression e) => "SELECT *" + From(e.Input) + " WHERE " + Expr(e.Predicate);
        private string Sql(DbProjectExpression e) => "SELECT " + Columns(e.Projection) + From(e.Input);
        private string Sql(DbLimitExpression e) => Expr(e.Argument) + " LIMIT " + Expr(e.Limit);
        private string Sql(DbNewInstanceExpression e) => "SELECT " + string.Join(", ", e.Arguments.Select(Expr)); // the single row that Any projects from
        private string Sql(DbIsEmptyExpression e) => "(NOT EXISTS (" + Expr(e.Argument) + "))";
        private string Sql(DbVariableReferenceExpression e) => Quote(e.VariableName);
        private string Sql(DbPropertyExpression e) => Expr(e.Instance) + "." + Quote(e.Property.Name);
        private string Sql(DbParameterReferenceExpression e) => "@" + e.ParameterName;
        private string Sql(DbConstantExpression e) => "@" + command.Parameters.AddWithValue("c" + command.Parameters.Count, e.Value).ParameterName;
        private string Sql(DbNullExpression e) => "NULL";
        private string Sql(DbNotExpression e) => "(NOT " + Expr(e.Argument) + ")";
        private string Sql(DbIsNullExpression e) => "(" + Expr(e.Argument) + " IS NULL)";
        private string Sql(DbBinaryExpression e) => "(" + Expr(e.Left) + " " + operators[e.ExpressionKind] + " " + Expr(e.Right) + ")";
        private string Sql(DbCaseExpression e) => "CASE" + string.Concat(e.When.Select((w, i) => " WHEN " + Expr(w) + " THEN " + Expr(e.Then[i]))) +
            " ELSE " + Expr(e.Else) + " END";
    }
}
