-- Image database: the template (imgDbTpl) that Init copies to imgDbName. PNG bytes, one row a picture.
CREATE TABLE ANA_IMG ([ID_IMG] VARCHAR(36) NOT NULL, [NAME] VARCHAR(255), [BINARY_CONTENT] BLOB);
