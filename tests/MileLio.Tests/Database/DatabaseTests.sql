-- Loaded into MileLio after the schema for DatabaseTests (db.sh start tests/MileLio.Tests/Database/DatabaseTests.sql):
-- a procedure with an input, an output and an input/output parameter, as the stand-in calls them.
create function dbo."CONTAR_BANCOS_PAIS"("idPais" bigint, out "Cantidad" integer, inout "Nota" text)
language plpgsql as $$
begin
  select count(*) into "Cantidad" from dbo."Banco" where "ID_Pais" = "idPais";
  "Nota" := "Nota" || ': ' || "Cantidad";
end $$;
