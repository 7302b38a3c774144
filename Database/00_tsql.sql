-- T-SQL helpers for the SQL Server stand-in (stubs/SqlServer): functions and operators that let the
-- project's SQL Server SQL run on PostgreSQL with only a light rewrite. Loaded first (file-name order).
CREATE EXTENSION IF NOT EXISTS citext;

-- 'a' + 'b' joins strings (NULL when either is NULL, as in SQL Server).
DO $$ BEGIN
  CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;

-- bit columns are boolean: compare them with 0/1 and assign 0/1 to them.
CREATE OR REPLACE FUNCTION tsql_booleq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql_booleq(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $2 = ($1 <> 0)';
CREATE OR REPLACE FUNCTION tsql_boolne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql_boolne(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $2 <> ($1 <> 0)';
DO $$ BEGIN
  CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_booleq);
  CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_booleq);
  CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_boolne);
  CREATE OPERATOR <> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = tsql_boolne);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;

CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp LANGUAGE sql VOLATILE AS 'SELECT clock_timestamp()::timestamp(3)';
CREATE OR REPLACE FUNCTION getutcdate() RETURNS timestamp LANGUAGE sql VOLATILE AS $$SELECT (clock_timestamp() AT TIME ZONE 'UTC')::timestamp(3)$$;
CREATE OR REPLACE FUNCTION sysdatetime() RETURNS timestamp LANGUAGE sql VOLATILE AS 'SELECT clock_timestamp()::timestamp';
CREATE OR REPLACE FUNCTION len(text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION charindex(text, text, int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS
  'SELECT CASE WHEN position($1 in substr($2, greatest($3, 1))) = 0 THEN 0 ELSE position($1 in substr($2, greatest($3, 1))) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION isnumeric(text) RETURNS int LANGUAGE sql IMMUTABLE AS
  $$SELECT CASE WHEN $1 ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' THEN 1 ELSE 0 END$$;
CREATE OR REPLACE FUNCTION space(int) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT repeat(' ', $1)$$;
CREATE OR REPLACE FUNCTION round(float8, int) RETURNS float8 LANGUAGE sql IMMUTABLE AS 'SELECT round($1::numeric, $2)::float8';
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(year from $1)::int';
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(month from $1)::int';
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(day from $1)::int';

-- @@IDENTITY / SCOPE_IDENTITY(): the last value taken from a sequence (serial/identity column) in this connection.
CREATE OR REPLACE FUNCTION tsql_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;

-- DATEDIFF(part, a, b): number of part boundaries crossed from a to b (the stand-in quotes the part).
CREATE OR REPLACE FUNCTION datediff(part text, a timestamp, b timestamp) RETURNS int LANGUAGE plpgsql IMMUTABLE STRICT AS $$
DECLARE p text := lower(part);
BEGIN
  IF p IN ('year','yy','yyyy') THEN RETURN extract(year from b) - extract(year from a);
  ELSIF p IN ('quarter','qq','q') THEN RETURN (extract(year from b) - extract(year from a)) * 4 + extract(quarter from b) - extract(quarter from a);
  ELSIF p IN ('month','mm','m') THEN RETURN (extract(year from b) - extract(year from a)) * 12 + extract(month from b) - extract(month from a);
  ELSIF p IN ('week','wk','ww') THEN RETURN ((b::date - extract(dow from b)::int) - (a::date - extract(dow from a)::int)) / 7;
  ELSIF p IN ('day','dd','d','dayofyear','dy','y') THEN RETURN b::date - a::date;
  ELSIF p IN ('hour','hh') THEN RETURN floor(extract(epoch from date_trunc('hour', b) - date_trunc('hour', a)) / 3600);
  ELSIF p IN ('minute','mi','n') THEN RETURN floor(extract(epoch from date_trunc('minute', b) - date_trunc('minute', a)) / 60);
  ELSIF p IN ('second','ss','s') THEN RETURN floor(extract(epoch from date_trunc('second', b) - date_trunc('second', a)));
  ELSIF p IN ('millisecond','ms') THEN RETURN floor(extract(epoch from b - a) * 1000);
  END IF;
  RAISE EXCEPTION 'datediff: unknown date part %', part;
END $$;
CREATE OR REPLACE FUNCTION datediff(text, text, text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT datediff($1, $2::timestamp, $3::timestamp)';
CREATE OR REPLACE FUNCTION datediff(text, timestamp, text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT datediff($1, $2, $3::timestamp)';
CREATE OR REPLACE FUNCTION datediff(text, text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT datediff($1, $2::timestamp, $3)';

-- DATEADD(part, n, d)
CREATE OR REPLACE FUNCTION dateadd(part text, n numeric, d timestamp) RETURNS timestamp LANGUAGE plpgsql IMMUTABLE STRICT AS $$
DECLARE p text := lower(part); k int := trunc(n);
BEGIN
  IF p IN ('year','yy','yyyy') THEN RETURN d + k * interval '1 year';
  ELSIF p IN ('quarter','qq','q') THEN RETURN d + k * interval '3 months';
  ELSIF p IN ('month','mm','m') THEN RETURN d + k * interval '1 month';
  ELSIF p IN ('week','wk','ww') THEN RETURN d + k * interval '1 week';
  ELSIF p IN ('day','dd','d','dayofyear','dy','y','weekday','dw') THEN RETURN d + k * interval '1 day';
  ELSIF p IN ('hour','hh') THEN RETURN d + k * interval '1 hour';
  ELSIF p IN ('minute','mi','n') THEN RETURN d + k * interval '1 minute';
  ELSIF p IN ('second','ss','s') THEN RETURN d + k * interval '1 second';
  ELSIF p IN ('millisecond','ms') THEN RETURN d + k * interval '1 millisecond';
  END IF;
  RAISE EXCEPTION 'dateadd: unknown date part %', part;
END $$;
CREATE OR REPLACE FUNCTION dateadd(text, numeric, text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT dateadd($1, $2, $3::timestamp)';

-- DATEPART(part, d) / DATENAME(part, d)
CREATE OR REPLACE FUNCTION datepart(part text, d timestamp) RETURNS int LANGUAGE sql IMMUTABLE STRICT AS $$
SELECT CASE
  WHEN lower(part) IN ('year','yy','yyyy') THEN extract(year from d)
  WHEN lower(part) IN ('quarter','qq','q') THEN extract(quarter from d)
  WHEN lower(part) IN ('month','mm','m') THEN extract(month from d)
  WHEN lower(part) IN ('dayofyear','dy','y') THEN extract(doy from d)
  WHEN lower(part) IN ('day','dd','d') THEN extract(day from d)
  WHEN lower(part) IN ('week','wk','ww') THEN extract(week from d)
  WHEN lower(part) IN ('weekday','dw') THEN extract(dow from d) + 1
  WHEN lower(part) IN ('hour','hh') THEN extract(hour from d)
  WHEN lower(part) IN ('minute','mi','n') THEN extract(minute from d)
  WHEN lower(part) IN ('second','ss','s') THEN floor(extract(second from d))
  WHEN lower(part) IN ('millisecond','ms') THEN floor(extract(milliseconds from d)) - floor(extract(second from d)) * 1000
END::int $$;
CREATE OR REPLACE FUNCTION datepart(text, text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT datepart($1, $2::timestamp)';
CREATE OR REPLACE FUNCTION datename(part text, d timestamp) RETURNS text LANGUAGE sql IMMUTABLE STRICT AS $$
SELECT CASE WHEN lower(part) IN ('month','mm','m') THEN trim(to_char(d, 'Month'))
            WHEN lower(part) IN ('weekday','dw') THEN trim(to_char(d, 'Day'))
            ELSE datepart(part, d)::text END $$;

-- CONVERT(varchar, d, style): the date styles the code uses.
CREATE OR REPLACE FUNCTION tsql_datefmt(d timestamp, style int) RETURNS text LANGUAGE sql IMMUTABLE STRICT AS $$
SELECT to_char(d, CASE style
  WHEN 1 THEN 'MM/DD/YY' WHEN 101 THEN 'MM/DD/YYYY' WHEN 2 THEN 'YY.MM.DD' WHEN 102 THEN 'YYYY.MM.DD'
  WHEN 3 THEN 'DD/MM/YY' WHEN 103 THEN 'DD/MM/YYYY' WHEN 4 THEN 'DD.MM.YY' WHEN 104 THEN 'DD.MM.YYYY'
  WHEN 5 THEN 'DD-MM-YY' WHEN 105 THEN 'DD-MM-YYYY' WHEN 8 THEN 'HH24:MI:SS' WHEN 108 THEN 'HH24:MI:SS' WHEN 24 THEN 'HH24:MI:SS'
  WHEN 10 THEN 'MM-DD-YY' WHEN 110 THEN 'MM-DD-YYYY' WHEN 11 THEN 'YY/MM/DD' WHEN 111 THEN 'YYYY/MM/DD'
  WHEN 12 THEN 'YYMMDD' WHEN 112 THEN 'YYYYMMDD' WHEN 20 THEN 'YYYY-MM-DD HH24:MI:SS' WHEN 120 THEN 'YYYY-MM-DD HH24:MI:SS'
  WHEN 21 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 121 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 23 THEN 'YYYY-MM-DD'
  WHEN 126 THEN 'YYYY-MM-DD"T"HH24:MI:SS.MS' ELSE 'Mon DD YYYY HH12:MIAM' END) $$;
CREATE OR REPLACE FUNCTION tsql_datefmt(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT tsql_datefmt($1::timestamp, $2)';

-- Catalog views and OBJECT_ID() for the code's "does this table/column exist" checks (names compare without case).
CREATE OR REPLACE FUNCTION object_id(text) RETURNS int LANGUAGE sql STABLE AS $$
SELECT c.oid::int FROM pg_class c JOIN pg_namespace s ON s.oid = c.relnamespace
WHERE s.nspname = 'public' AND c.relname = lower(regexp_replace(translate($1, '[]"', ''), '^.*\.', '')) LIMIT 1 $$;
CREATE OR REPLACE VIEW sysobjects AS
  SELECT c.oid::int AS id, c.relname::citext AS name, (CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END)::varchar(2) AS type,
         (CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END)::varchar(2) AS xtype
  FROM pg_class c JOIN pg_namespace s ON s.oid = c.relnamespace WHERE s.nspname = 'public' AND c.relkind IN ('r', 'v', 'p')
  UNION ALL
  SELECT p.oid::int, p.proname::citext, 'P', 'P' FROM pg_proc p JOIN pg_namespace s ON s.oid = p.pronamespace WHERE s.nspname = 'public';
CREATE OR REPLACE VIEW syscolumns AS
  SELECT a.attrelid::int AS id, a.attname::citext AS name, a.attnum::smallint AS colid
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace s ON s.oid = c.relnamespace
  WHERE s.nspname = 'public' AND a.attnum > 0 AND NOT a.attisdropped;

-- A string compared with a number or a date is compared as a number or date (SQL Server converts the string).
DO $$ DECLARE o text[]; t text[]; BEGIN
  FOREACH t SLICE 1 IN ARRAY ARRAY[['i', 'integer', 'numeric'], ['b', 'bigint', 'numeric'], ['d', 'timestamp', 'timestamp']] LOOP
    FOREACH o SLICE 1 IN ARRAY ARRAY[['eq','='],['ne','<>'],['lt','<'],['gt','>'],['le','<='],['ge','>=']] LOOP
      EXECUTE format('CREATE OR REPLACE FUNCTION tsql_t%s_%s(text, %s) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L', t[1], o[1], t[2], 'SELECT $1::' || t[3] || ' ' || o[2] || ' $2');
      EXECUTE format('CREATE OR REPLACE FUNCTION tsql_%st_%s(%s, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS %L', t[1], o[1], t[2], 'SELECT $1 ' || o[2] || ' $2::' || t[3]);
      BEGIN
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = text, RIGHTARG = %s, FUNCTION = tsql_t%s_%s)', o[2], t[2], t[1], o[1]);
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = %s, RIGHTARG = text, FUNCTION = tsql_%st_%s)', o[2], t[2], t[1], o[1]);
      EXCEPTION WHEN duplicate_function THEN NULL; END;
    END LOOP;
  END LOOP;
END $$;

-- Strings assigned to number/date/boolean columns are converted, as in SQL Server.
DO $$ DECLARE s text; t text; BEGIN
  FOREACH s IN ARRAY ARRAY['text', 'character varying'] LOOP
    FOREACH t IN ARRAY ARRAY['timestamp without time zone', 'date', 'integer', 'bigint', 'smallint', 'numeric', 'double precision', 'boolean'] LOOP
      BEGIN EXECUTE format('CREATE CAST (%s AS %s) WITH INOUT AS ASSIGNMENT', s, t);
      EXCEPTION WHEN duplicate_object THEN NULL; END;
    END LOOP;
  END LOOP;
END $$;
