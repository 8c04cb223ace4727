CREATE TABLE access_log (timestamp float, clientaddress nvarchar(50), elapsedtime int, logtag nvarchar(50), reqsize bigint, reqmethod nvarchar(20), domainurl nvarchar(255), fullurl ntext, ident nvarchar(100), hierarchy nvarchar(100), contenttype nvarchar(100), realdatetime datetime)
INSERT INTO access_log (timestamp, clientaddress, elapsedtime, logtag, reqsize, reqmethod, domainurl, fullurl, ident, hierarchy, contenttype, realdatetime) SELECT timestampunix, clientip, elapsedtime, logtag, reqsize, reqmethod, domainurl, fullurl, rfc931, hierarchy, mimetype, realdatetime FROM accesslog
DROP TABLE accesslog
UPDATE properties SET value='3.1' WHERE id='DB_VERSION'
