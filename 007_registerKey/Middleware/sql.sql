INSERT INTO zh_SystemParameter (SetName,SetValue) SELECT 'UrlAPI','http://127.0.0.1:18080/api/' WHERE NOT EXISTS (SELECT 1 FROM zh_SystemParameter WHERE SetName='UrlAPI')
GO
