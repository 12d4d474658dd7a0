-- SQL Server stand-in (not SQL Server): the SQL Server catalog names that clsStructureComparison's six
-- queries read, as views and functions over PostgreSQL's own catalog, in the schema "sys" that the
-- stand-in's search path names first. Applied by stubs/OleDb.cs each time it opens a database; safe to
-- apply again. Every row comes from the objects really in the database; user schemas only.

create schema if not exists sys;

create or replace view sys.schemas as
select n.oid as schema_id, n.nspname::text as name
from pg_namespace n
where n.nspname not in ('sys', 'information_schema') and n.nspname not like 'pg\_%';

create or replace view sys.objects as
select c.oid as object_id, c.relname::text as name, c.relnamespace as schema_id,
       case when c.relkind = 'v' then 'V' else 'U' end as type
from pg_class c
  inner join sys.schemas s on c.relnamespace = s.schema_id
where c.relkind in ('r', 'p', 'v');

create or replace view sys.tables as
select object_id, name, schema_id from sys.objects where type = 'U';

create or replace view sys.types as
select t.oid as user_type_id, t.oid as system_type_id,
       case t.typname when 'bpchar' then 'char' else t.typname::text end as name
from pg_type t;

create or replace view sys.columns as
select a.attrelid as object_id, a.attnum::int as column_id, a.attname::text as name,
       a.atttypid as system_type_id, a.atttypid as user_type_id,
       case when a.atttypid in ('varchar'::regtype, 'bpchar'::regtype) and a.atttypmod > 4 then a.atttypmod - 4
            else a.attlen::int end as max_length,
       case when a.atttypid = 'numeric'::regtype and a.atttypmod > 4 then ((a.atttypmod - 4) >> 16) & 65535 else 0 end as precision,
       case when a.atttypid = 'numeric'::regtype and a.atttypmod > 4 then (a.atttypmod - 4) & 65535 else 0 end as scale,
       case when a.attnotnull then 0 else 1 end as is_nullable
from pg_attribute a
  inner join sys.objects o on a.attrelid = o.object_id
where a.attnum > 0 and not a.attisdropped;

create or replace view sys.default_constraints as
select d.adrelid as parent_object_id, d.adnum::int as parent_column_id, pg_get_expr(d.adbin, d.adrelid) as definition
from pg_attrdef d
  inner join sys.objects o on d.adrelid = o.object_id;

create or replace view sys.indexes as
select i.indrelid as object_id, i.indexrelid as index_id, c.relname::text as name,
       case when i.indisclustered then 'CLUSTERED' else 'NONCLUSTERED' end as type_desc,
       i.indisunique as is_unique, i.indisprimary as is_primary_key
from pg_index i
  inner join pg_class c on i.indexrelid = c.oid
  inner join sys.objects o on i.indrelid = o.object_id;

create or replace view sys.index_columns as
select i.indrelid as object_id, i.indexrelid as index_id, k.n::int as index_column_id, k.attnum::int as column_id,
       case when k.n > i.indnkeyatts then 0 else k.n::int end as key_ordinal,
       (i.indoption[k.n::int - 1] & 1) = 1 as is_descending_key,
       k.n > i.indnkeyatts as is_included_column
from pg_index i
  inner join sys.objects o on i.indrelid = o.object_id
  cross join lateral unnest(i.indkey::int2[]) with ordinality as k(attnum, n);

create or replace view sys.foreign_keys as
select c.oid as object_id, c.conname::text as name, c.conrelid as parent_object_id, c.confrelid as referenced_object_id
from pg_constraint c
  inner join sys.objects o on c.conrelid = o.object_id
where c.contype = 'f';

create or replace view sys.foreign_key_columns as
select c.oid as constraint_object_id, c.conrelid as parent_object_id, k.parent_column_id::int as parent_column_id,
       c.confrelid as referenced_object_id, k.referenced_column_id::int as referenced_column_id
from pg_constraint c
  inner join sys.objects o on c.conrelid = o.object_id
  cross join lateral unnest(c.conkey, c.confkey) as k(parent_column_id, referenced_column_id)
where c.contype = 'f';

create or replace view sys.check_constraints as
select c.oid as object_id, c.conname::text as name, c.conrelid as parent_object_id,
       case when array_length(c.conkey, 1) = 1 then c.conkey[1]::int else 0 end as parent_column_id,
       pg_get_constraintdef(c.oid) as definition
from pg_constraint c
  inner join sys.objects o on c.conrelid = o.object_id
where c.contype = 'c';

create or replace view sys.sysobjects as
select object_id as id, name, type as xtype from sys.objects
union all
select p.oid, p.proname::text, 'P'
from pg_proc p
  inner join sys.schemas s on p.pronamespace = s.schema_id
where p.prokind = 'p';

create or replace view sys.syscomments as
select p.oid as id, 1 as colid, p.prosrc as text
from pg_proc p
  inner join sys.schemas s on p.pronamespace = s.schema_id
where p.prokind = 'p'
union all
select o.object_id, 1, pg_get_viewdef(o.object_id)
from sys.objects o
where o.type = 'V';

create or replace function sys.object_schema_name(oid) returns text language sql stable as $$
	select n.nspname::text from pg_class c inner join pg_namespace n on c.relnamespace = n.oid where c.oid = $1
	union all
	select n.nspname::text from pg_proc p inner join pg_namespace n on p.pronamespace = n.oid where p.oid = $1
$$;

create or replace function sys.object_name(oid) returns text language sql stable as $$
	select c.relname::text from pg_class c where c.oid = $1
	union all
	select p.proname::text from pg_proc p where p.oid = $1
$$;

create or replace function sys.col_name(oid, int) returns text language sql stable as $$
	select a.attname::text from pg_attribute a where a.attrelid = $1 and a.attnum = $2
$$;

-- T-SQL's + on text
create or replace function sys.text_concat(text, text) returns text language sql immutable as $$
	select $1 || $2
$$;

do $$
begin
	if not exists (select 1 from pg_operator o inner join pg_namespace n on o.oprnamespace = n.oid
	               where n.nspname = 'sys' and o.oprname = '+' and o.oprleft = 'text'::regtype and o.oprright = 'text'::regtype) then
		create operator sys.+ (leftarg = text, rightarg = text, function = sys.text_concat);
	end if;
end
$$;
