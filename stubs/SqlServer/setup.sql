-- Stand-in for Microsoft SQL Server (a TDS server over PostgreSQL), used because SQL Server can't run here.
-- T-SQL functions and operators that are simpler on the PostgreSQL side than in the rewriter; loaded into each
-- database before its schema scripts. They live in schema public (the stand-in's sessions use dbo, public).
create schema if not exists dbo;

-- bit columns are boolean: 0/1 compare with them and can be assigned to them, as in T-SQL.
create function public.bool_eq_int(boolean, integer) returns boolean language sql immutable as $$ select $1 = ($2 <> 0) $$;
create function public.int_eq_bool(integer, boolean) returns boolean language sql immutable as $$ select ($1 <> 0) = $2 $$;
create function public.bool_ne_int(boolean, integer) returns boolean language sql immutable as $$ select $1 <> ($2 <> 0) $$;
create function public.int_ne_bool(integer, boolean) returns boolean language sql immutable as $$ select ($1 <> 0) <> $2 $$;
create operator public.= (leftarg = boolean, rightarg = integer, function = public.bool_eq_int, commutator = =, negator = <>);
create operator public.= (leftarg = integer, rightarg = boolean, function = public.int_eq_bool, commutator = =, negator = <>);
create operator public.<> (leftarg = boolean, rightarg = integer, function = public.bool_ne_int, commutator = <>, negator = =);
create operator public.<> (leftarg = integer, rightarg = boolean, function = public.int_ne_bool, commutator = <>, negator = =);
update pg_cast set castcontext = 'a' where castsource = 'integer'::regtype and casttarget = 'boolean'::regtype;
update pg_cast set castcontext = 'a' where castsource = 'boolean'::regtype and casttarget = 'integer'::regtype;

-- string + string
create function public.text_plus(text, text) returns text language sql immutable as $$ select $1 || $2 $$;
create operator public.+ (leftarg = text, rightarg = text, function = public.text_plus);

-- datetime +/- a number of days (getdate() - 0.5, GETDATE() + 1)
create function public.ts_plus_days(timestamp, numeric) returns timestamp language sql immutable as $$ select $1 + $2 * interval '1 day' $$;
create function public.ts_minus_days(timestamp, numeric) returns timestamp language sql immutable as $$ select $1 - $2 * interval '1 day' $$;
create function public.ts_plus_days(timestamp, integer) returns timestamp language sql immutable as $$ select $1 + $2 * interval '1 day' $$;
create function public.ts_minus_days(timestamp, integer) returns timestamp language sql immutable as $$ select $1 - $2 * interval '1 day' $$;
create operator public.+ (leftarg = timestamp, rightarg = numeric, function = public.ts_plus_days);
create operator public.- (leftarg = timestamp, rightarg = numeric, function = public.ts_minus_days);
create operator public.+ (leftarg = timestamp, rightarg = integer, function = public.ts_plus_days);
create operator public.- (leftarg = timestamp, rightarg = integer, function = public.ts_minus_days);

-- clock
create function public.getdate() returns timestamp language sql stable as $$ select statement_timestamp()::timestamp $$;
create function public.sysdatetime() returns timestamp language sql stable as $$ select statement_timestamp()::timestamp $$;
create function public.getutcdate() returns timestamp language sql stable as $$ select statement_timestamp() at time zone 'UTC' $$;
create function public.sysutcdatetime() returns timestamp language sql stable as $$ select statement_timestamp() at time zone 'UTC' $$;

-- strings
create function public.len(text) returns integer language sql immutable as $$ select length(rtrim($1)) $$;
create function public.datalength(text) returns integer language sql immutable as $$ select octet_length($1) $$;
create function public.datalength(bytea) returns integer language sql immutable as $$ select octet_length($1) $$;
create function public.charindex(text, text) returns integer language sql immutable as $$ select strpos($2, $1) $$;
create function public.charindex(text, text, integer) returns integer language sql immutable as $$
  select case when strpos(substr($2, greatest($3, 1)), $1) = 0 then 0 else strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 end $$;
create function public.replicate(text, integer) returns text language sql immutable as $$ select repeat($1, $2) $$;
create function public.space(integer) returns text language sql immutable as $$ select repeat(' ', $1) $$;
create function public.isnumeric(text) returns integer language sql immutable as $$
  select case when $1 ~ '^\s*[-+]?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][-+]?[0-9]+)?\s*$' then 1 else 0 end $$;
create function public.isnumeric(numeric) returns integer language sql immutable as $$ select 1 $$;
create function public.newid() returns uuid language sql volatile as $$ select gen_random_uuid() $$;
create function public.iif(boolean, anyelement, anyelement) returns anyelement language sql immutable as $$ select case when $1 then $2 else $3 end $$;
create function public.round(double precision, integer) returns double precision language sql immutable as $$ select round($1::numeric, $2)::double precision $$;

-- OBJECT_ID('name') for tables, views and functions of dbo, names matched case-insensitively
create function public.object_id(text) returns integer language sql stable as $$
  select c.oid::integer from pg_class c join pg_namespace n on n.oid = c.relnamespace
  where n.nspname = 'dbo' and lower(c.relname) = lower(replace(replace(regexp_replace($1, '^.*\.', ''), '[', ''), ']', ''))
  union all
  select p.oid::integer from pg_proc p join pg_namespace n on n.oid = p.pronamespace
  where n.nspname = 'dbo' and lower(p.proname) = lower(replace(replace(regexp_replace($1, '^.*\.', ''), '[', ''), ']', ''))
  limit 1 $$;

-- DATEADD / DATEPART / DATEDIFF / DATENAME (the rewriter passes the part as a string)
create function public.dateadd(part text, n numeric, d timestamp) returns timestamp language sql immutable as $$
  select case part
    when 'year' then d + make_interval(years => n::integer)
    when 'quarter' then d + make_interval(months => 3 * n::integer)
    when 'month' then d + make_interval(months => n::integer)
    when 'week' then d + n * interval '7 days'
    when 'hour' then d + n * interval '1 hour'
    when 'minute' then d + n * interval '1 minute'
    when 'second' then d + n * interval '1 second'
    when 'millisecond' then d + n * interval '1 millisecond'
    else d + trunc(n) * interval '1 day' end $$;
create function public.datepart(part text, d timestamp) returns integer language sql immutable as $$
  select case part
    when 'year' then extract(year from d) when 'quarter' then extract(quarter from d)
    when 'month' then extract(month from d) when 'dayofyear' then extract(doy from d)
    when 'day' then extract(day from d) when 'week' then extract(week from d)
    when 'weekday' then extract(dow from d) + 1 when 'hour' then extract(hour from d)
    when 'minute' then extract(minute from d) when 'second' then floor(extract(second from d))
    when 'millisecond' then floor(extract(milliseconds from d)) - 1000 * floor(extract(second from d))
  end::integer $$;
create function public.datename(part text, d timestamp) returns text language sql immutable as $$
  select case part when 'month' then trim(to_char(d, 'TMMonth')) when 'weekday' then trim(to_char(d, 'TMDay'))
    else public.datepart(part, d)::text end $$;
create function public.datediff(part text, a timestamp, b timestamp) returns integer language sql immutable as $$
  select case part
    when 'year' then extract(year from b) - extract(year from a)
    when 'quarter' then (extract(year from b) - extract(year from a)) * 4 + extract(quarter from b) - extract(quarter from a)
    when 'month' then (extract(year from b) - extract(year from a)) * 12 + extract(month from b) - extract(month from a)
    when 'week' then (date_trunc('week', b + interval '1 day')::date - date_trunc('week', a + interval '1 day')::date) / 7
    when 'hour' then extract(epoch from date_trunc('hour', b) - date_trunc('hour', a)) / 3600
    when 'minute' then extract(epoch from date_trunc('minute', b) - date_trunc('minute', a)) / 60
    when 'second' then extract(epoch from date_trunc('second', b) - date_trunc('second', a))
    when 'millisecond' then floor(extract(epoch from b - a) * 1000)
    else b::date - a::date end::integer $$;
create function public.year(timestamp) returns integer language sql immutable as $$ select extract(year from $1)::integer $$;
create function public.month(timestamp) returns integer language sql immutable as $$ select extract(month from $1)::integer $$;
create function public.day(timestamp) returns integer language sql immutable as $$ select extract(day from $1)::integer $$;

-- CONVERT(varchar, x, style) and CONVERT(datetime, text, style)
create function public.convert_style(v text, style integer) returns text language sql immutable as $$ select v $$;
create function public.convert_style(v anyelement, style integer) returns text language plpgsql immutable as $$
declare ts timestamp;
begin
  if v is null then return null; end if;
  if pg_typeof(v) not in ('timestamp without time zone'::regtype, 'timestamp with time zone'::regtype, 'date'::regtype) then
    return v::text;
  end if;
  ts := v::timestamp;
  return case style
    when 1 then to_char(ts, 'MM/DD/YY') when 101 then to_char(ts, 'MM/DD/YYYY')
    when 2 then to_char(ts, 'YY.MM.DD') when 102 then to_char(ts, 'YYYY.MM.DD')
    when 3 then to_char(ts, 'DD/MM/YY') when 103 then to_char(ts, 'DD/MM/YYYY')
    when 4 then to_char(ts, 'DD.MM.YY') when 104 then to_char(ts, 'DD.MM.YYYY')
    when 5 then to_char(ts, 'DD-MM-YY') when 105 then to_char(ts, 'DD-MM-YYYY')
    when 8 then to_char(ts, 'HH24:MI:SS') when 108 then to_char(ts, 'HH24:MI:SS')
    when 10 then to_char(ts, 'MM-DD-YY') when 110 then to_char(ts, 'MM-DD-YYYY')
    when 11 then to_char(ts, 'YY/MM/DD') when 111 then to_char(ts, 'YYYY/MM/DD')
    when 12 then to_char(ts, 'YYMMDD') when 112 then to_char(ts, 'YYYYMMDD')
    when 121 then to_char(ts, 'YYYY-MM-DD HH24:MI:SS.MS') when 126 then to_char(ts, 'YYYY-MM-DD"T"HH24:MI:SS.MS')
    else to_char(ts, 'YYYY-MM-DD HH24:MI:SS') end;
end $$;
create function public.convert_parse(v text, style integer) returns timestamp language sql immutable as $$
  select case when v is null or trim(v) = '' then null else case style
    when 101 then to_timestamp(v, 'MM/DD/YYYY') when 102 then to_timestamp(v, 'YYYY.MM.DD')
    when 103 then to_timestamp(v, 'DD/MM/YYYY') when 104 then to_timestamp(v, 'DD.MM.YYYY')
    when 105 then to_timestamp(v, 'DD-MM-YYYY') when 110 then to_timestamp(v, 'MM-DD-YYYY')
    when 111 then to_timestamp(v, 'YYYY/MM/DD') when 112 then to_timestamp(v, 'YYYYMMDD')
    else v::timestamptz end::timestamp end $$;
create function public.convert_parse(v timestamp, style integer) returns timestamp language sql immutable as $$ select v $$;
